/*
 * Turns the assigned mini-map camera object off or on when asked.
 */
using UnityEngine;

public class off_mini_cam : MonoBehaviour 
{

	public GameObject cam_mini_map;

	public void off_cam()
	{
	cam_mini_map.SetActive(false);
	}

	public void on_cam()
	{
	cam_mini_map.SetActive(true);
	}
}
