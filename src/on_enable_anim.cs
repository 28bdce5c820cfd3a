/*
 * Each enable crossfades to anim_name, then deactivates the object once that clip's length has
 * passed, so the animation plays once per activation.
 */
using UnityEngine;
using System.Collections;

public class on_enable_anim : MonoBehaviour 
{
	private Animation anim;
	public string anim_name="fired_anim_1";

	void Awake()
	{
		anim = gameObject.GetComponent<Animation>();
	}

	void OnEnable () 
	{
		anim.CrossFade(anim_name);

		StartCoroutine(wait_for_animation(anim[anim_name].length));
	}

	public IEnumerator wait_for_animation(float length)
	{
		yield return new WaitForSeconds(length);

		gameObject.SetActive(false);

	}
}
