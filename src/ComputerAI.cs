using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// The computer player's aim: the ball and pocket to play, the contact point and the power.
/// </summary>
[Serializable]
public class ComputerAI {

	// [0] a ball and [1] a pocket, or null. A pair counts when both paths are clear and the cut is
	// under 90 degrees; of those, the smallest cut is picked.
	public GameObject[] LockBall (GameObject[] Balls, GameObject ball_main, GameObject[] Pockets, float BallRadius, LayerMask layer)
	{
		GameObject[] lockballandPocket = null;
		float straightest = 0; // cosine of the cut

		foreach (GameObject ball in Balls) {
			foreach (GameObject pocket in Pockets) {
				Vector3 contactPoint = CalculateShotDirection (ball, pocket, ball_main, layer);
				float straightness = Vector3.Dot ((contactPoint - ball_main.transform.position).normalized, (pocket.transform.position - ball.transform.position).normalized);

				if (straightness > straightest
					&& (FirstHit (ball_main.transform.position, contactPoint, BallRadius, layer) ?? ball) == ball
					&& FirstHit (ball.transform.position, pocket.transform.position, BallRadius, layer) == null) {
					straightest = straightness;
					lockballandPocket = new GameObject[] { ball, pocket };
				}
			}
		}
		return lockballandPocket;
	}

	// The contact point: two radii behind the ball on the pocket line.
	public Vector3 CalculateShotDirection (GameObject ball, GameObject pocket, GameObject ball_main, LayerMask layer)
	{
		Vector3 toPocket = (pocket.transform.position - ball.transform.position).normalized;
		return ball.transform.position - toPocket * (2 * ball.GetComponent<SphereCollider> ().radius);
	}

	// Grows with how far the cue ball and the ball must travel, from 2.5 up to 5.
	public float CalculatePower (GameObject ball_main, GameObject ball, GameObject pocket)
	{
		float distance = Vector3.Distance (ball_main.transform.position, ball.transform.position) + Vector3.Distance (ball.transform.position, pocket.transform.position);
		return Math.Min (5f, 2.5f + distance * 0.25f);
	}

	// Whether the cue ball, rolled at the ball or at 0.35 beside it, meets that ball first.
	public bool potable (GameObject ball_main, GameObject ball, float BallRadius, LayerMask layer)
	{
		return FirstHit (ball_main.transform.position, ball.transform.position, BallRadius, layer) == ball;
	}

	public bool potableLeft (GameObject ball_main, GameObject ball, float BallRadius, LayerMask layer)
	{
		return FirstHit (ball_main.transform.position, ball.transform.position + Vector3.left * 0.35f, BallRadius, layer) == ball;
	}

	public bool potableRight (GameObject ball_main, GameObject ball, float BallRadius, LayerMask layer)
	{
		return FirstHit (ball_main.transform.position, ball.transform.position + Vector3.right * 0.35f, BallRadius, layer) == ball;
	}

	public bool potableForward (GameObject ball_main, GameObject ball, float BallRadius, LayerMask layer)
	{
		return FirstHit (ball_main.transform.position, ball.transform.position + Vector3.forward * 0.35f, BallRadius, layer) == ball;
	}

	public bool potableBack (GameObject ball_main, GameObject ball, float BallRadius, LayerMask layer)
	{
		return FirstHit (ball_main.transform.position, ball.transform.position + Vector3.back * 0.35f, BallRadius, layer) == ball;
	}

	// The ball nearest the cue ball.
	public GameObject GetAllBallsByDistance (GameObject[] Balls, GameObject ball_main)
	{
		return Balls.OrderBy (b => Vector3.Distance (b.transform.position, ball_main.transform.position)).First ();
	}

	// The first ball that a ball rolled from one point to another meets, or null.
	GameObject FirstHit (Vector3 from, Vector3 to, float BallRadius, LayerMask layer)
	{
		RaycastHit hit;
		return Physics.SphereCast (from, BallRadius, to - from, out hit, Vector3.Distance (from, to), layer) ? hit.collider.gameObject : null;
	}
}
