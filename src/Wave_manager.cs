/*
 * Runs the wave progression of a level. At start it places the tower prefabs on spawn points,
 * starting from a random index, and leaves only the first chunk active. Each call to
 * enable_next_wave activates the next wave object and swaps every tagged enemy soldier and humvee
 * for fresh prefab instances. It then activates the next chunk and notifies the target manager,
 * the player and the camera switcher by SendMessage. wave_count and chunk_index each advance by
 * one per wave, so wave k (counting from 0) turns on chunk k+1. Once wave_count reaches
 * wave.Length, a call only sets GameManager.waves_completed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Wave_manager : MonoBehaviour
{
    public GameObject[] wave = new GameObject[0];
    public GameObject[] level_fail_gizmo = new GameObject[0];
    int gizmo_counter;
    public GameObject[] tower = new GameObject[0];
    public Transform[] tower_pos = new Transform[3];

    bool have_wave=true;
    int wave_count;
    int chunk_index = 1;
    public GameObject[] enemy_prefabs;
    public GameObject humvee_prefab;
    public GameObject[] chunks;
    int number_of_chunk_to_enable;

    enemy_spawner enemy_spawner_script;

    void Start()
    {
        // Random.Range with ints excludes the upper bound, so the start index is 0 to
        // tower_pos.Length-1. With 3 positions and a start of 2, the first tower goes to position
        // 2, the index wraps to 0, and the next tower goes to position 0.
        int tower_castle_index = UnityEngine.Random.Range(0,tower_pos.Length);
        foreach( GameObject temp_tower in tower)
        {
            // A null tower is skipped without advancing the index, so it takes no position.
            if (temp_tower != null && tower_castle_index >= 0 && tower_castle_index < tower_pos.Length)
            {
                Instantiate(temp_tower, tower_pos[tower_castle_index].position, tower_pos[tower_castle_index].rotation);
                tower_castle_index++;
            }
            if (tower_castle_index >= tower_pos.Length)
                tower_castle_index = 0;
        }

        //chunks
        foreach (GameObject chunk in chunks)
        {
            // The comparison is by reference to the first element, so chunk 0 keeps its state and
            // every other chunk is deactivated.
            if (chunk != chunks[0])
            {
                chunk.SetActive(false);
            }
        }
        // Needs an active object tagged enemy_spawner carrying that component when Start runs.
        enemy_spawner_script = GameObject.FindGameObjectWithTag("enemy_spawner").GetComponent<enemy_spawner>();

    }

    void Update()
    {
       
    }

    public void enable_next_wave()
    {
        // With 3 waves, the fourth call sees wave_count 3 and only flags completion.
        if (wave.Length == 0 || wave.Length <= wave_count)
        {
            GameManager.waves_completed=true;
            return;
        }

        // A null slot leaves wave_count unchanged, so later calls stop at the same slot.
        if (wave[wave_count] != null && have_wave)
        {
            wave[wave_count].SetActive(true);

            // Runs after the wave is activated, because tag searches find only active objects;
            // soldiers in the new wave are therefore replaced too.
            replace_enemies();



            enable_next_chunk();

            GameObject.FindGameObjectWithTag("target_manager_for_enemy").SendMessage("new_wave_gen");

            //switch to 3rd person/humvee
            if (player_switcher.tank_action_started) {
                RTCTankController.value_to_move = 0.1f;
            }
            else{
                call_third_peson_switch();
            }
				

            wave_count++;
            // Sends the already incremented count, so the first wave sends 1.
            GameObject.FindGameObjectWithTag("Player").SendMessage("Ride_The_Horse", wave_count);

            have_wave = false;

            if (GameObject.FindGameObjectWithTag("interactive_sound") != null) { 
            }

          
            if (gizmo_counter <= level_fail_gizmo.Length)
            {
            }
            gizmo_counter++;
            have_wave = true;
        }

    }//enable_next_wave



    void call_third_peson_switch()
    {
        GameObject.FindGameObjectWithTag("breath").SendMessage("switch_to_3rd_person");
    }
    void call_tank_switch()
    {
        GameObject.FindGameObjectWithTag("breath").SendMessage("switch_to_tank");
    }




    void replace_enemies()
    {
        GameObject[] temp_enemy_soldier = GameObject.FindGameObjectsWithTag("enemy_soldier");
        // Each old soldier is retagged rather than destroyed, so no later search by that tag finds
        // it again.
        foreach (GameObject old_soldier in temp_enemy_soldier)
        {
            
                int enemy_dice_roll = UnityEngine.Random.Range(0, enemy_prefabs.Length);
                GameObject new_enemy_soldier = Instantiate(enemy_prefabs[enemy_dice_roll], old_soldier.transform.position, old_soldier.transform.rotation) as GameObject;
                
                // Each tagged soldier must have a parent. The replacement joins that parent only
                // when the parent is a humvee tagged Enemy; otherwise it stays at the scene root.
                if (old_soldier.transform.parent.gameObject.tag == "Enemy")
                    new_enemy_soldier.transform.parent = old_soldier.transform.parent;
                old_soldier.tag = "Untagged";
        }
        // The soldiers just parented onto the old humvees are moved to the new humvees by the
        // child loop below.
        temp_enemy_soldier = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject old_humvee in temp_enemy_soldier)
        {
            GameObject new_humvee = Instantiate(humvee_prefab, old_humvee.transform.position, old_humvee.transform.rotation) as GameObject;
            // Both the prefab and the old humvee must carry Humvee_Movement, so the new one
            // inherits the old one's target.
            new_humvee.GetComponent<Humvee_Movement>().target = old_humvee.GetComponent<Humvee_Movement>().target;
            // Soldiers are reparented onto the new humvee before the old vehicle is destroyed,
            // otherwise they would be destroyed along with it; the loop runs from the last child,
            // as each reparent takes a child out of the list.
            for (int i = old_humvee.transform.childCount - 1; i >= 0; i--)
            {
                GameObject child = old_humvee.transform.GetChild(i).gameObject;
                
                // Old soldiers are already Untagged, so only their replacements move; the old ones
                // are destroyed with the old humvee.
                if ( child.CompareTag("enemy_soldier"))
                {
                    child.transform.parent = new_humvee.transform;
                }
            }
            Destroy(old_humvee);
        }
    }
    void enable_next_chunk()
    {
        // chunk_index grows even past the end of the array, so calls after the last chunk change
        // nothing.
        if(chunk_index < chunks.Length)
            chunks[chunk_index].SetActive(true);

        chunk_index++;
    }
    void disable_previous_chunk()
    {
        // Hides the chunk two behind chunk_index, but never the last one. After two waves
        // chunk_index is 3, so chunk 1 is hidden.
        if (chunk_index - 2 >= 0 && chunk_index - 2 != chunks.Length - 1)
            chunks[chunk_index - 2].SetActive(false);

    }
    public void show_enemy()
    {
        // Only activates the wave and advances the count; no enemies are swapped and no chunk
        // changes.
        wave[wave_count].SetActive(true);
        wave_count++;
        have_wave = true;
    }


    public void change_chunk(int chunk_no)
    {

    }
    public void some_time()
    {

    }
    public void disable_all_chunks()
    {
    }
}
