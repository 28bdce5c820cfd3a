/*
 * Data-only component holding a weapon id and a destroy time, with no behaviour.
 */
using UnityEngine;

public class my_weapon_no : MonoBehaviour 
{

	public int id=1;
	public float destroy_time=1;
}
