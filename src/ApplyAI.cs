/*
 * Drives the computer player's shot as a coroutine sequence. FindBall and PotBall each create a
 * ComputerAI and ask LockBall for a ball and pocket pair. When a pair is found they compute a
 * contact point and a power from it; otherwise they fall back to a straight aim with a fixed power
 * of 2.5. Each shot turns the camera with snooker_cont.CameraLook, waits three seconds, writes the
 * static clevel and variable fields on snooker_Controller, then starts snooker_cont.action with
 * the direction. SelectBall and SelectBall2 only turn the camera and never shoot, and snooker_cont
 * must be assigned before any method runs.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class ApplyAI : MonoBehaviour {
 
	public snooker_Controller snooker_cont; // reference to snooker_Controller class
	public GameObject TargetBall;          // target ball
	/// <summary>
	/// Last result of LockBall: element 0 is used as the ball to strike and element 1 as its
	/// pocket, and it is null when no pair was found.
	/// </summary>
	public GameObject[] lockballandPocket;
	/// <summary>
	/// Point the cue ball is aimed at, from CalculateShotDirection; it is only updated when
	/// LockBall finds a pair.
	/// </summary>
	public Vector3 contactPoint 		;       
	/// <summary>
	/// Set true whenever a ball and pocket pair is found; nothing in this class sets it back to
	/// false.
	/// </summary>
	public bool IsLine = false;

	// Use this for initialization
	void Start () {
	

	}
	//Calculate works for [1] looking at target Ball
	// 					[2] Calculating Power 
	//					[3] Looking at targetPocket 
	// 					[4] strike the ball
	public virtual IEnumerator FindBall (GameObject[] Balls, GameObject ball_main, float BallRadius,LayerMask layer)
	{
		// [1] find balls and their Pockets

		ComputerAI ai = new ComputerAI ();
		
		lockballandPocket = ai.LockBall (Balls, ball_main, GameObject.FindGameObjectsWithTag ("aipocket"), BallRadius,layer);

		// A non-null result takes the computed shot; null drops to the fallback that tests the
		// red-tagged balls one by one.
		if(lockballandPocket != null){
			IsLine = true;
			
			TargetBall  = lockballandPocket[0];
			contactPoint = ai.CalculateShotDirection (lockballandPocket [0], lockballandPocket [1], ball_main,layer);
		 
			// Unit vector from the cue ball to the contact point, e.g. cue at (0,0,0) and contact
			// at (3,0,4) gives (0.6,0,0.8).
			Vector3 dir = ( contactPoint - ball_main.transform.position).normalized;

			//[2] Calculate Power

				snooker_cont.CameraLook(dir );
				// The computed power is written only after the three-second pause, just before
				// action is started with the same direction.
				yield return new WaitForSeconds(3f);
				snooker_Controller.clevel = 900;
				snooker_Controller.variable = ai.CalculatePower(ball_main, 		lockballandPocket [0], lockballandPocket [1]);

			//[3] move the ball
				StartCoroutine( snooker_cont.action(dir));
			

			
		}else{

			// Fallback path: the red balls are looked up by tag, independent of the Balls
			// argument.
			GameObject[] ball =  GameObject.FindGameObjectsWithTag("red");

			if(ball.Length >0){

				foreach(GameObject red in ball){
			
					// Target Ball is Potable or not. 
			
					if(ai.potable(ball_main, red, BallRadius, layer)){
						Vector3 dir = ( red.transform.position - ball_main.transform.position).normalized;
						snooker_cont.CameraLook(dir);
						snooker_Controller.variable = 2.5f;
						snooker_Controller.clevel = 900;
						TargetBall = ball[0];
						yield return new WaitForSeconds(3f);
						StartCoroutine(snooker_cont.action(dir));
						break;

					}else if(ai.potableLeft(ball_main, red, BallRadius, layer)){
						
						// Aims 0.35 units to the left of the red's centre, e.g. red at (1,0,2) and
						// cue at the origin gives the point (0.65,0,2) before normalising.
						Vector3 dir = ( red.transform.position + Vector3.left * 0.35f - ball_main.transform.position).normalized;

						snooker_cont.CameraLook( dir);
						snooker_Controller.variable = 2.5f;
						snooker_Controller.clevel = 900;
						
						TargetBall = ball[0];
						yield return new WaitForSeconds(3f);
						StartCoroutine(snooker_cont.action(dir));
						break;

					}else if(ai.potableRight(ball_main, red, BallRadius, layer)){
						
						Vector3 dir = ( red.transform.position + Vector3.right * 0.35f - ball_main.transform.position).normalized;
						
						snooker_cont.CameraLook( dir);
						snooker_Controller.variable = 2.5f;
						snooker_Controller.clevel = 900;
						
						TargetBall = ball[0];
						yield return new WaitForSeconds(3f);
						StartCoroutine(snooker_cont.action(dir));
						break;
						
					}else if(ai.potableForward(ball_main, red, BallRadius, layer)){
						
						Vector3 dir = ( red.transform.position + Vector3.forward * 0.35f - ball_main.transform.position).normalized;
						
						snooker_cont.CameraLook( dir);
						snooker_Controller.variable = 2.5f;
						snooker_Controller.clevel = 900;
						
						TargetBall = ball[0];
						yield return new WaitForSeconds(3f);
						StartCoroutine(snooker_cont.action(dir));
						break;
						
					}else if(ai.potableBack(ball_main, red, BallRadius, layer)){
						
						Vector3 dir = ( red.transform.position + Vector3.back * 0.35f - ball_main.transform.position).normalized;
						
						snooker_cont.CameraLook( dir);
						snooker_Controller.variable = 2.5f;
						snooker_Controller.clevel = 900;
						
						TargetBall = ball[0];
						yield return new WaitForSeconds(3f);
						StartCoroutine(snooker_cont.action(dir));
						break;
						
					}else{

						// When no check passes, the aim goes straight at the centre of the first
						// red in the array.
						Vector3 dir = ( ball[0].transform.position - ball_main.transform.position).normalized;

						snooker_cont.CameraLook(dir);
						snooker_Controller.variable = 2.5f;
						snooker_Controller.clevel = 900;
						
						TargetBall = ball[0];
						yield return new WaitForSeconds(3f);
						StartCoroutine(snooker_cont.action(dir));
						break;
	
				}
		} 

		}else{
			// With no red balls left, no shot is started and the coroutine ends.
			print("No More Red Balls");
		}

		}

	}

	/// <summary>
	/// Same shot sequence as FindBall but limited to one given ball, wrapped in a one-element array
	/// so LockBall can only pick a pocket for that ball.
	/// </summary>
	public virtual IEnumerator PotBall (GameObject targetBall, GameObject ball_main, float BallRadius,LayerMask layer)
	{
		GameObject[] balls = new GameObject[1];
		balls [0] = targetBall;
		ComputerAI ai = new ComputerAI ();
		lockballandPocket = ai.LockBall (balls, ball_main, GameObject.FindGameObjectsWithTag ("aipocket"), BallRadius,layer);
		
		if(lockballandPocket != null){

			print("NOT NULL ");
			IsLine = true;
			
			TargetBall  = lockballandPocket[0];
			contactPoint = ai.CalculateShotDirection (lockballandPocket [0], lockballandPocket [1], ball_main,layer);
			 
			Vector3 dir = ( contactPoint - ball_main.transform.position).normalized;
			

			//[2] Calculate Power
			
			snooker_cont.CameraLook(dir );
			yield return new WaitForSeconds(3f);
			snooker_Controller.clevel = 900;
			snooker_Controller.variable = ai.CalculatePower(ball_main, 		lockballandPocket [0], lockballandPocket [1]);
			print(snooker_Controller.variable );
			
			//[3] move the ball
			StartCoroutine( snooker_cont.action(dir));

		}else{

			print("NULL");
			// Fallback aims at the target's centre with fixed power 2.5, without choosing a
			// pocket.
			Vector3 dir = ( targetBall.transform.position - ball_main.transform.position).normalized;
			snooker_cont.CameraLook(dir);
			snooker_Controller.variable = 2.5f;
			snooker_Controller.clevel = 900;
			
			TargetBall = balls[0];
			yield return new WaitForSeconds(3f);
			StartCoroutine(snooker_cont.action(dir));
		}

	}

	public virtual void SelectBall (GameObject[] Balls, GameObject ball_main)
	{
		ComputerAI ai = new ComputerAI ();

		  // Turns the camera toward whichever ball GetAllBallsByDistance returns; no shot is
		  // taken.
		  GameObject Ball =  ai.GetAllBallsByDistance ( Balls,  ball_main);

		  Vector3 dir = ( Ball.transform.position - ball_main.transform.position).normalized;

		snooker_cont.CameraLook(dir);

	}


	/// <summary>
	/// Turns the camera toward the given ball directly, without using ComputerAI.
	/// </summary>
	public virtual void SelectBall2 (GameObject Ball, GameObject ball_main)
	{
		
		Vector3 dir = (Ball.transform.position - ball_main.transform.position).normalized;


		snooker_cont.CameraLook(dir   );

	}
}
