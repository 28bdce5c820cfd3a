/*
 * Tracks the player's total damage and a damage overlay texture. make_damage adds damage only
 * while can_damage is true, then blocks further hits for healed_time seconds through the healed
 * coroutine. Reaching 100 marks the player dead, notifies the GUI and sound objects, or spawns a
 * tank prefab. Health changes are sent to the ingamegui object, and use_medic_kit resets damage to
 * zero.
 */
using UnityEngine;
using System.Collections;

public class player_damage_controller : MonoBehaviour 
{

public bool is_tank;
public GameObject tank_prefab;
private float overall_damage;
private bool can_damage;
private bool is_player_dead;

public GUITexture damage_shower_texture;
private float r;
private float g;
private float b;

GameObject gui_obj;

private int level_no;
private float healed_time;

public GameObject scraths;
public GameObject ingame_panel;
public GameObject ragdol_player;
public GameObject[] pos_to_shoot_heli;

void Start () 
{
can_damage = true;

if(damage_shower_texture!=null)
{
damage_shower_texture.enabled=false;
// The starting RGB is kept so later changes touch only alpha.
r= damage_shower_texture.color.r;
g= damage_shower_texture.color.g;
b= damage_shower_texture.color.b;
}

if(GameObject.FindGameObjectWithTag("ingamegui")!=null)
{
gui_obj=GameObject.FindGameObjectWithTag("ingamegui");
}

level_no = GameManager.level_no;

// The window shrinks by 0.05 s per level: level 4 gives 1.0 s, and level 20 gives 0.2, which the
// clamp raises to 0.3.
healed_time=1.2f-(level_no*0.05f);

healed_time = Mathf.Clamp(healed_time,0.3f,1.2f);

show_damage();

if(GameManager.level_no==2 && tutorial.is_tut_running)
{
make_damage(30);
}

}

void Update () 
{
 
if(Time.timeScale<0.1f)
{
	if(damage_shower_texture!=null && damage_shower_texture.color.a>0)
	{
	damage_shower_texture.color = new Vector4(r,g,b,0);
	}
}
 
if(!can_damage && damage_shower_texture!=null && !is_player_dead)
{
// Lerp by 0.05 removes 5% of the remaining alpha each frame, e.g. 1, 0.95, 0.9025.
damage_shower_texture.color = new Vector4(r,g,b,Mathf.Lerp(damage_shower_texture.color.a,0.0f,0.05f));
}

}
 
public void make_damage(float current_damage)
{

if(GameManager.level_no==1 && tutorial.is_tut_running)
{
return;
}

// Hits of 12 or more cancel the current invulnerability window, so they always land.
if(current_damage>= 12)
{
// Stopped by name, so the window already running ends here and the new one runs in full.
StopCoroutine("healed");
can_damage=true;

if(damage_shower_texture!=null)
{
damage_shower_texture.enabled=false;
damage_shower_texture.color = new Vector4(r,g,b,1);
}
}

if(can_damage && !is_player_dead)
{

if(GameObject.FindGameObjectWithTag("interactive_sound")!=null)
GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("player_hit");

can_damage=false;
overall_damage += current_damage;

// is_player_dead is never cleared here, so later hits skip this whole block.
if(overall_damage>=100)
{
	is_player_dead =true;
	
	if(damage_shower_texture!=null)
	damage_shower_texture.enabled=false;
	
	if(GameObject.FindGameObjectWithTag("ingamegui")!=null)
	{
	GameObject.FindGameObjectWithTag("ingamegui").SendMessage("player_dead");
	}
	
	if(!is_tank)
	{
	GameObject.FindGameObjectWithTag("first_person_cam").SendMessage("play_player_killed_sound",SendMessageOptions.DontRequireReceiver);
	}
	
	if(is_tank)
	{
	GameObject.Instantiate(tank_prefab,transform.position,Quaternion.identity);
	}
	

}

if(damage_shower_texture!=null)
{
damage_shower_texture.enabled=true;
}


show_damage();
StartCoroutine("healed");
}

}

public void kill_the_player()
{
scraths.SetActive(true);
ingame_panel.SetActive(false);
active_ragdol_player();

StartCoroutine(active_ragdol_player());

}

/// <summary>
/// After 0.25 s, spawns the ragdoll at the env start position; 1.2 s later, applies 1000 damage,
/// which passes the threshold of 12 and the limit of 100, unless the level 1 tutorial is running.
/// </summary>
IEnumerator active_ragdol_player()
{
yield return new WaitForSeconds(0.25f);

array_start_pos env = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
Vector3 pos_for_creation = env.player_start_pos.position;

GameObject.Instantiate(ragdol_player,pos_for_creation,transform.rotation);

yield return new WaitForSeconds(1.2f);

make_damage(1000);

}

public IEnumerator healed()
{
yield return new WaitForSeconds(healed_time);
can_damage=true;

if(damage_shower_texture!=null)
{
damage_shower_texture.enabled=false;
damage_shower_texture.color = new Vector4(r,g,b,1);
}

}

public void show_damage()
{
if(gui_obj!=null)
{
// Damage is truncated to int, e.g. 37.8 is sent as 37.
gui_obj.SendMessage("health_changes",(int)overall_damage);
}
}

public void use_medic_kit()
{
overall_damage=0;
show_damage();
}
}
