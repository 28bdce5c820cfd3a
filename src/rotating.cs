/*
 * Lets a one-finger drag spin the weapon model while isrotating is on. While it is off, the model
 * turns back toward the identity rotation at up to 100 degrees per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class rotating : MonoBehaviour
{
    public bool isrotating;
    Transform gunTransform;
    public Text showPos;
    private float rotSpeed = 0.1f;


    private Quaternion _targetRotation = Quaternion.identity;

    void Start()
    {
        isrotating = true;
        _targetRotation = Quaternion.Euler(0f, 0f, 0f);
    }


    void Update()
    {


        if (Input.touchCount > 0 && isrotating)
        {

            // Pixel delta × 0.1 gives degrees, converted to radians because this RotateAround
            // overload takes radians. A 50-pixel drag gives 5°, or about 0.087 rad.
            float rotX = Input.GetTouch(0).deltaPosition.x * rotSpeed *
            Mathf.Deg2Rad;
            float rotY = Input.GetTouch(0).deltaPosition.y * rotSpeed *
            Mathf.Deg2Rad;

            transform.RotateAround(Vector3.up, -rotX);
            transform.RotateAround(Vector3.right, rotY);

        }
        else if (!isrotating)
        {
            // When isrotating is on and there is no touch, the rotation is left as it is.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, _targetRotation, 100 * Time.deltaTime);
        }
    }

}
