using UnityEngine;

/// <summary>
/// An enemy's health. A kill is counted once, by the enemy's tag, and when no soldier is left the
/// env object is told to release the next wave.
/// </summary>
public class enemy_damage_controller : MonoBehaviour
{
    public float health = 100f;
    bool is_dead;

    public void damage_is(float damage)
    {
        health -= damage;
        if (health <= 0)
        {
            die();
        }
    }

    public void die_with_air_strike()
    {
        die();
    }

    public void die_with_barrel_explosion()
    {
        die();
    }

    void die()
    {
        if (is_dead)
        {
            return;
        }
        is_dead = true;
        if (gameObject.tag == "enemy_soldier")
        {
            GameManager.soldier_killed++;
        }
        else if (gameObject.tag == "Enemy")
        {
            GameManager.humvee_destroyed++;
        }
        // Untagged at once, so the search below and later tag searches skip the dead.
        gameObject.tag = "Untagged";
        Destroy(gameObject);
        if (GameObject.FindGameObjectsWithTag("enemy_soldier").Length == 0)
        {
            GameObject.FindGameObjectWithTag("env").SendMessage("enable_next_wave");
        }
    }
}
