/*
 * Drives the horse's animator from the static Horse_Riding.Run_Horse flag. It sets the gallop
 * trigger once per ride, and Stop_Horse resets it to idle. While the horse is parented under a
 * Player-tagged object, it copies that parent's pose each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Horse_RUN : MonoBehaviour
{

    private Animator m_Animator;
    private bool once;
    void Start()
    {
        once = false;
        if (m_Animator == null)
        {
            m_Animator = GetComponent<Animator>();
        }
    }


    public Transform temp_cam_pos;
    void Update()
    {

        // once keeps gallop from being re-triggered every frame while Run_Horse stays true;
        // Stop_Horse clears it so a later ride can gallop again.
        if (Horse_Riding.Run_Horse&&!once)
        {
            m_Animator.SetTrigger("gallop");
            once = true;
        }

        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            if (transform.parent != null)
            {
                if ( transform.parent.tag == "Player")
                {
                    transform.position = transform.parent.position;
                    transform.rotation = transform.parent.rotation;
                }
            }
        }
    }

    public void play_footstep_sound()
    {
        if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
        {
            GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_horse_gallop");
        }

    }
    public void Stop_Horse()
    {
        once = false;
        m_Animator.SetTrigger("idle");
    }

    public GameObject horse_dust;

}
