/*
 * Test harness that fires its own Rigidbody at a red ball using ComputerAI. Start takes a ball and
 * pocket pair already assigned in lockballandPocket, shoots once, then schedules PotBall to
 * repeat. PotBall searches the red-tagged balls for a pottable pair, or falls back to the first
 * red at fixed power. Force is direction times power times 900 times 1.5, with no vertical part.
 */
using UnityEngine;
using System;

[Serializable]
public class CheckAI : MonoBehaviour {


	public GameObject targetball;
	public GameObject whiteBall;

	public LayerMask layer;
	public float radius;
	public GameObject[] allBalls;

	public ComputerAI ai;

	public Vector3 contactPoint;

	public GameObject[] lockballandPocket;

	public Targetball tBall = new Targetball();
	public float variable = 5;


	public Vector3 dir;

	// Use this for initialization
	void Start () {
		ai = new ComputerAI ();


		// Start needs lockballandPocket to hold at least two entries before play, since it is not
		// searched here.
		contactPoint = ai.CalculateShotDirection (lockballandPocket [0], lockballandPocket [1], whiteBall, layer);
	
		dir = ( contactPoint - whiteBall.transform.position).normalized;


		variable = ai.CalculatePower(whiteBall, lockballandPocket[0], lockballandPocket[1]);


		print ("" + variable);
		// Example: power 2.5 and dir (0.6,0,0.8) give 2.5*1350 = 3375, so the force is (2025, 0,
		// 2700).
		this.GetComponent<Rigidbody>().AddForce (dir.x * variable * 900*1.5F, 0 , dir.z * variable * 900*1.5F);


		// The first PotBall call comes after 10 seconds, then every 10 seconds.
		InvokeRepeating ("PotBall", 10,10);

	}

	// Update is called once per frame
	void Update () {

		// Draws a debug line to the target ball, offset one unit forward; it shows only in the
		// Scene view.
		if (lockballandPocket != null)
			Debug.DrawLine (whiteBall.transform.position,  lockballandPocket[0].transform.position + Vector3.forward , Color.red);
	}

	public virtual void PotBall () {



		lockballandPocket = ai.LockBall (GameObject.FindGameObjectsWithTag ("red"), whiteBall, GameObject.FindGameObjectsWithTag ("aipocket"), radius, layer);

		Vector3 shotDir = Vector3.zero;

		if (lockballandPocket != null) {

			tBall.targetBall = lockballandPocket [0];
			tBall.targetPocket = lockballandPocket [1];
			contactPoint = ai.CalculateShotDirection (tBall.getTargetBall (), tBall.getTargetPocket (), whiteBall, layer);
			
			shotDir = ( contactPoint - whiteBall.transform.position).normalized;
			
		 	variable = ai.CalculatePower(whiteBall, 		lockballandPocket [0], lockballandPocket [1]);
			
			
			
			GetComponent<Rigidbody>().AddForce (shotDir.x * variable * 900*1.5F, 0 , shotDir.z * variable * 900*1.5F);


		}else {

			GameObject[] ball =  GameObject.FindGameObjectsWithTag("red");
			
			if(ball.Length >0){
			
					shotDir = (ball[0].transform.position - whiteBall.transform.position).normalized;
					  
					variable = 2.5f;

					GetComponent<Rigidbody>().AddForce (shotDir.x * variable * 900*1.5F, 0 , shotDir.z * variable * 900*1.5F);

				}else{
				print("No More Red Balls");
					}

		}



	}



}
