/*
 * Throws a projectile in an arc from its spawn point to the grenade manager's hit position. On
 * arrival it spawns an explosion and sends messages to enemy_soldier objects based on their
 * distance, then destroys itself.
 */
using UnityEngine;

public class zombie_boss_throw : MonoBehaviour
{

    Vector3 startPos;


    [HideInInspector]
    public Vector3 target;
    float inc;

    int counter;
    float height = 2.0f;
    bool move;

    float max_explode_distance = 9.0f;

    float min_explode_distance = 5.0f;

    public GameObject explosion;
    void Start()
    {
        startPos = transform.position;
        move = true;

        set_target();
    }
    void Update()
    {
        if (move)
        {
            // Advances per frame rather than per second, so reaching 1 takes 100 frames, about
            // 1.67 s at 60 fps.
            inc = inc + 0.01f;
            if (inc >= 1.0f)
            {
                inc = 1.0f;
            }
            Vector3 pathPos = Vector3.Lerp(startPos, target, inc);
            // The sine adds the full height of 2 at inc 0.5, where sin(π/2) = 1, and nothing at
            // either end.
            pathPos.y = pathPos.y + height * Mathf.Sin(inc * Mathf.PI);
            transform.position = pathPos;

            counter++;
            // Distance is tested only every 5th frame. At inc 1 the position equals the target, so
            // the distance becomes 0 and the branch fires.
            if (counter >= 5)
            {
                counter = 0;
                float dis = Vector3.Distance(transform.position, target);
                if (dis <= 0.5f)
                {
                    move = false;
                    inc = 0.0f;
                    destroy_all_enemies();
                    Destroy(gameObject);
                }
            }
        }
    }


    public void set_target()
    {
        // The target is read once, at Start, so later moves of gernade_hit_pos do not change the
        // path.
        target = GameObject.FindGameObjectWithTag("gernadeManager").GetComponent<gernade>().gernade_hit_pos.position;
    }
    public void destroy_all_enemies()
    {
        Instantiate(explosion, transform.position, Quaternion.identity);

        GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy_soldier");
        if (enemies.Length > 0)
        {
            if (GameObject.FindGameObjectWithTag("store_item_controller") != null)
            {
             
              
            }

            foreach (GameObject _enemy in enemies)
            { 
                if (_enemy != null)
                {
                    float _dis = Vector3.Distance(_enemy.transform.position, transform.position);
                    // Under 5 units the enemy dies; from 5 up to 9 it takes 50 damage. Every
                    // enemy, including those beyond 9, is told to start shooting.
                    if (_dis < min_explode_distance)
                    {
                        _enemy.SendMessage("die_with_barrel_explosion");
                    }
                    else
                        if (_dis < max_explode_distance)
                        {
                            _enemy.SendMessage("damage_is", 50.0f);
                        }

                    _enemy.SendMessage("start_shooting");
                }
            }
            
        }
    }

}
