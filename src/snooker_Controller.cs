using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Keeps the match's scores and the shot's power, turns the camera and strikes the cue ball.
/// </summary>
[Serializable]
public class snooker_Controller : MonoBehaviour {

	public static int score1, score2;
	public static float clevel, variable; // the strike's level and power

	public GameObject ball_main;   // the cue ball
	public GameObject camera_main; // the table camera

	// Turns the camera to look along dir at the cue ball, from behind it.
	public virtual void CameraLook (Vector3 dir)
	{
		camera_main.transform.position = ball_main.transform.position - dir * 3;
		camera_main.transform.forward = dir;
	}

	// The strike: pushes the cue ball along dir by variable times clevel times 1.5, with no
	// vertical push.
	public virtual IEnumerator action (Vector3 dir)
	{
		ball_main.GetComponent<Rigidbody> ().AddForce (dir.x * variable * clevel * 1.5F, 0, dir.z * variable * clevel * 1.5F);
		yield break;
	}
}
