/*
 * Each frame stores in dirNum whether target lies right (1), left (-1) or directly ahead or behind
 * (0) of this object, measured about its up axis.
 */
using UnityEngine;

public class LeftRightTest : MonoBehaviour {

	public Transform target;
	public float dirNum;

	void Update () {
		Vector3 targetDir = target.position - transform.position;
		dirNum = AngleDir (transform.forward, targetDir, transform.up);
	}
	
	float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
	{
		// In Unity, Cross(forward, right) points along up, so a target on the right gives a
		// positive dot with up.
		Vector3 perp = Vector3.Cross (fwd, targetDir);
		float dir = Vector3.Dot(perp, up);
		
		if(dir > 0.0f)
		{
			//right
			return 1.0f;
		}
		else if(dir < 0.0f)
		{
			//left
			return -1.0f;
		}
		else
		{
			return 0.0f;
		}
	}

}
