/*
 * Moves the player through a horse ride: approach the mount point, mount, ride a path, dismount,
 * then run to a glow_weapon target. Ride_The_Horse starts it, and Update walks the player to the
 * mount point. From there Ride_Horse plays the mount and, after a delay, raises the static
 * Run_Horse flag that Horse_RUN reads. Set_Player_Mount_Position parents the horse to the player
 * and starts path following. Arrival near the chosen destination child stops the horse and plays
 * the dismount. The dismount methods then unparent the horse and start the run toward the action
 * point, which ends in OnTriggerEnter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Horse_Riding : MonoBehaviour
{

    private Animator m_Animator;
    /// <summary>
    /// Static and shared with Horse_RUN. It is set 1.1 s after the mount trigger and cleared when
    /// the path destination is reached.
    /// </summary>
    public static bool Run_Horse = false;
    GameObject Next_Horse_Positions_GO;
    GameObject New_Horse_Position_GO;
    GameObject New_Player_Position_GO;
    GameObject Horse_GO;
    private GameObject NewPath;
    private GameObject Next_Horse_Position;
    private GameObject New_Horse_Position;
    private GameObject New_Player_Position;
    private GameObject pathPosition;
    private GameObject Horse_Mount_Position;
    private GameObject FadeIMG;
    
    public Transform temp_cam_pos;


    int Next_Position_Num;
    bool startFollowing, once,Run_Once,Can_Ride_Horse,Ride_Once;
    bool lerp_Z_Position,lerp_Z_Position_Dismount,undrawSword_Once;
    void Start()
    {
        undrawSword_Once = false;
        Ride_Once = false;
        Can_Ride_Horse = false;
        Run_Once = false;
        m_Animator = GetComponent<Animator>();
        Horse_GO = GameObject.FindGameObjectWithTag("Horse_GO");
        New_Player_Position_GO = GameObject.FindGameObjectWithTag("New_P_Position");
        Horse_Mount_Position = GameObject.FindGameObjectWithTag("Horse_Mount_Position");
        NewPath = GameObject.FindGameObjectWithTag("Horse_Path");
        pathPosition = GameObject.FindGameObjectWithTag("H_Path_Follower");
        
           
        
        NewPath.SetActive(false);
        
        
        
    }

    void OnTriggerEnter(Collider obj)
    {
        
            // Ends the run toward the action point. The camera is moved to the horse's camera
            // target, switch_to_ist_person gets the weapon's first child, and this object is
            // deactivated. The weapon is retagged Untagged so the glow_weapon tag lookup no longer
            // finds it.
            if (obj.tag == "glow_weapon")
            {
                Destroy(obj.gameObject, obj.gameObject.GetComponent<my_weapon_no>().destroy_time);
                Transform assigne_cam_pos = obj.transform.GetChild(0);
                Camera.main.GetComponent<SmoothCameraWithBumper>().target = Horse_GO.GetComponent<Horse_RUN>().temp_cam_pos;
                GameObject.FindGameObjectWithTag("breath").SendMessage("switch_to_ist_person",assigne_cam_pos);
                this.gameObject.SetActive(false);
                GameObject.FindGameObjectWithTag("env").SendMessage("disable_previous_chunk");
                run_towards_action_point = false;
                obj.gameObject.tag = "Untagged";
            }    
        
    }

    void Update()
    {
        if (Can_Ride_Horse && !Ride_Once)
        {
            // The destination is the child at the index passed to Ride_The_Horse; the following
            // branch reads it, so this branch must have run first.
            New_Player_Position = New_Player_Position_GO.transform.GetChild(Next_Position_Num).gameObject;
            // Moves at 5 units per second. The rotation Slerp with factor deltaTime eases toward
            // facing the mount point rather than snapping.
            transform.position = Vector3.MoveTowards(transform.position, Horse_Mount_Position.transform.position, 5 * Time.deltaTime);
            
            Quaternion rot = Quaternion.LookRotation(Horse_Mount_Position.transform.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 1f);
            
            float dis = Vector3.Distance(Horse_Mount_Position.transform.position, transform.position);
            
            
            if (!Run_Once)
            {
                m_Animator.SetTrigger("run");
                Run_Once = true;
            }
            // Within 0.2 units, the pose is snapped exactly onto the mount point so the mount
            // animation lines up; Ride_Once stops this branch from repeating.
            if (dis <= 0.2f)
            {
                
                
                Camera.main.GetComponent<SmoothCameraWithBumper>().target = Horse_GO.GetComponent<Horse_RUN>().temp_cam_pos;
                // The horse camera target is detached into world space until set_cam_pos_parent
                // reattaches it to the horse.
                Horse_GO.GetComponent<Horse_RUN>().temp_cam_pos.parent = null;
                transform.position = Horse_Mount_Position.transform.position;
                transform.rotation = Horse_Mount_Position.transform.rotation;
                Ride_Horse();
                Ride_Once = true;
            }
        }
        if (startFollowing)
        {
            
            
            
            // One-time setup when following starts: path on, horse rotation frozen (the second
            // assignment replaces the first), dust shown and played.
            if (!once)
            {
                NewPath.SetActive(true);
                once = true;
                Horse_GO.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                Horse_GO.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                Horse_GO.GetComponent<Horse_RUN>().horse_dust.SetActive(true);
                Horse_GO.GetComponent<Horse_RUN>().horse_dust.GetComponent<ParticleSystem>().Play();
            }

            // Rotation copies the path follower exactly, while position trails it at 5 units per
            // second.
            transform.eulerAngles = new Vector3(pathPosition.transform.eulerAngles.x, pathPosition.transform.eulerAngles.y, pathPosition.transform.eulerAngles.z);
           transform.position = Vector3.MoveTowards(transform.position, pathPosition.transform.position, 5 * Time.deltaTime);


           
           

            float dis = Vector3.Distance(transform.position, New_Player_Position.transform.position);


            // Within 0.5 of the destination, the path, dust and Run_Horse are cleared, the horse
            // goes idle, and the dismount animation starts.
            if (dis <= 0.5f)
            {
               
                Horse_GO.GetComponent<Horse_RUN>().horse_dust.SetActive(false);
                NewPath.SetActive(false);
                startFollowing = false;
                Run_Horse = false;
                Horse_GO.GetComponent<Horse_RUN>().Stop_Horse();
                Horse_GO.GetComponent<Horse_RUN>().horse_dust.GetComponent<ParticleSystem>().Stop();
                m_Animator.SetTrigger("LeftDismount");
                StartFadeForFirst();
            }
        }
        if (lerp_Z_Position)
        {
            Horse_GO.transform.localPosition = new Vector3(0.3f, Horse_GO.transform.localPosition.y, Mathf.Lerp(Horse_GO.transform.localPosition.z, 0, Time.deltaTime * 5));
        }
        if (lerp_Z_Position_Dismount)
        {
            // Each frame z moves 0.1 × (deltaTime × 5) forward, i.e. about 0.5 local units per
            // second, until Set_Player_Dismount_Position clears the flag.
            Horse_GO.transform.localPosition = new Vector3(Horse_GO.transform.localPosition.x, Horse_GO.transform.localPosition.y, Mathf.Lerp(Horse_GO.transform.localPosition.z, Horse_GO.transform.localPosition.z + 0.1f, Time.deltaTime * 5));
        }
        if (run_towards_action_point)
        {
            // Looked up by tag every frame; the target is the weapon's first child, the same child
            // later passed to switch_to_ist_person.
            GameObject target = GameObject.FindGameObjectWithTag("glow_weapon").transform.GetChild(0).gameObject;
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, 5 * Time.deltaTime);


            Quaternion rot = Quaternion.LookRotation(target.transform.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 1f);
            


           
        }
    }
    /// <summary>
    /// Reattaches the horse's camera target to the horse, then aims the camera at this component's
    /// own temp_cam_pos, not the horse's.
    /// </summary>
    public void set_cam_pos_parent()
    {
        Horse_GO.GetComponent<Horse_RUN>().temp_cam_pos.parent = Horse_GO.transform;
        Camera.main.GetComponent<SmoothCameraWithBumper>().target = temp_cam_pos;
    }
    /// <summary>
    /// Entry point: PositionNumber indexes the children of the New_P_Position object and selects
    /// the ride's destination.
    /// </summary>
    public void Ride_The_Horse(int PositionNumber)
    {
        Next_Position_Num = PositionNumber;
        Can_Ride_Horse = true;
    }
    public void Ride_Horse()
    {
      m_Animator.SetTrigger("LeftMount");
        StartCoroutine(Wait_for_Horse());
    }
    /// <summary>
    /// The 1.1 s delay lets the mount animation play before Horse_RUN sees Run_Horse and gallops.
    /// </summary>
    IEnumerator Wait_for_Horse()
    {
     
        yield return new WaitForSeconds(1.1f);
        Run_Horse = true;
    }
    public void Set_Player_X_Position()
    {
    }
    /// <summary>
    /// With the horse under the player, Horse_RUN copies the player's pose as long as the player is
    /// tagged Player.
    /// </summary>
    public void Set_Player_Mount_Position()
    {
        Horse_GO.transform.parent = transform;

        startFollowing = true;
    }
  
    /// <summary>
    /// Unparents the horse and moves the player to the mount point's x and z, keeping the current
    /// height.
    /// </summary>
    public void Set_Player_Z_Dismount_Position()
    {
        lerp_Z_Position_Dismount = true;
        Horse_GO.transform.parent = null;
        transform.position = new Vector3(Horse_Mount_Position.transform.position.x, transform.position.y, Horse_Mount_Position.transform.position.z);
    
    }
    /// <summary>
    /// Completes the dismount at the full mount-point position. The horse is frozen in place and
    /// the run toward the glow_weapon target begins.
    /// </summary>
    public void Set_Player_Dismount_Position()
    {
        lerp_Z_Position_Dismount = false;
        transform.position = new Vector3(Horse_Mount_Position.transform.position.x, Horse_Mount_Position.transform.position.y, Horse_Mount_Position.transform.position.z);
        Horse_GO.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        run_towards_action_point = true;
    }
  
    
    
    
    
    /// <summary>
    /// Clears the mount flags so a later Ride_The_Horse call can mount again; startFollowing and
    /// run_towards_action_point are left as they are.
    /// </summary>
    public void Reactive_Components()
    {
        transform.rotation = Quaternion.Euler(0, 0, 0);
        Can_Ride_Horse = false;
        once = false;
        Run_Once = false;
        Ride_Once = false;
        lerp_Z_Position = false;
        undrawSword_Once = false;
    }
    bool run_towards_action_point;
    public void StartFadeForFirst()
    {
        StartCoroutine(DisableFadeOFFirst());
    }
    IEnumerator DisableFadeOFFirst()
    {
        yield return new WaitForSeconds(6);
    }
  
    public void UnDraw_Sword()
    {
    }

}
