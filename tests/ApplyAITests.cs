using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)] // one scene, one clock

// The computer's turn, through ApplyAI on a table as a scene joins it.
public class ApplyAITests
{
	public const float radius = 0.2f;
	public static readonly LayerMask layer = 1 << 8;

	// One object a line: NAME TAG X Z.
	public static ApplyAI Table (params string[] lines)
	{
		PlayerLoop.scene.Clear ();
		var ai = new GameObject ("AI").AddComponent<ApplyAI> ();
		ai.snooker_cont = ai.gameObject.AddComponent<snooker_Controller> ();
		ai.snooker_cont.camera_main = new GameObject ("Camera");
		foreach (var line in lines) {
			var f = line.Split (' ');
			var g = new GameObject (f[0]) { tag = f[1], layer = 8 };
			g.transform.position = new Vector3 (float.Parse (f[2]), 0, float.Parse (f[3]));
			if (f[1] != "aipocket")
				g.AddComponent<SphereCollider> ().radius = radius;
			if (f[1] == "white")
				(ai.snooker_cont.ball_main = g).AddComponent<Rigidbody> ();
		}
		return ai;
	}

	public static GameObject Named (string name) { return PlayerLoop.scene.Find (g => g.name == name); }

	public static Vector3 Force () { return Named ("W").GetComponent<Rigidbody> ().force; }

	static Vector3 Camera () { return Named ("Camera").transform.forward; }

	static string Turn (ApplyAI ai, bool findball, float seconds = 4)
	{
		var output = new StringWriter ();
		Console.SetOut (output);
		ai.StartCoroutine (findball ? ai.FindBall (GameObject.FindGameObjectsWithTag ("red"), Named ("W"), radius, layer) : ai.PotBall (Named ("R1"), Named ("W"), radius, layer));
		PlayerLoop.Run (seconds);
		return output.ToString ();
	}

	[Fact]
	public void FindBall_pots_a_straight_red_after_aiming_for_3_seconds ()
	{
		var ai = Table ("W white 0 0", "R1 red 2 0", "P aipocket 4 0");
		Turn (ai, true, 2.9f);
		Assert.Equal (Vector3.right, Camera ());
		Assert.Equal (Vector3.zero, Force ());
		PlayerLoop.Run (0.2f);
		Assert.Equal (900, snooker_Controller.clevel);
		Assert.Equal (3.5f, snooker_Controller.variable); // CalculatePower over 2 + 2
		Assert.Equal (4725, Force ().x, 1);
		Assert.Equal (Named ("R1"), ai.TargetBall);
	}

	[Fact]
	public void FindBall_with_every_pocket_blocked_hits_the_first_red_at_2_5 ()
	{
		var ai = Table ("W white 0 0", "R1 red 2 0", "B blue 3 0", "P aipocket 4 0");
		Turn (ai, true);
		Assert.Null (ai.lockballandPocket);
		Assert.Equal (2.5f, snooker_Controller.variable);
		Assert.Equal (3375, Force ().x, 1);
	}

	[Fact]
	public void FindBall_with_no_reds_strikes_nothing ()
	{
		var ai = Table ("W white 0 0", "P aipocket 4 0");
		Assert.Contains ("No More Red Balls", Turn (ai, true));
		Assert.Equal (Vector3.zero, Force ());
	}

	[Theory]
	[InlineData ("P aipocket 4 0", 4725)]
	[InlineData ("B blue 3 0", 3375)] // no pocket: straight at the ball, at 2.5
	public void PotBall_pots_the_given_ball_or_hits_it_straight (string line, float force)
	{
		var ai = Table ("W white 0 0", "R1 red 2 0", "R2 red 0 3", "P aipocket 4 0", line);
		Turn (ai, false);
		Assert.Equal (Named ("R1"), ai.TargetBall);
		Assert.Equal (force, Force ().x, 1);
	}

	[Fact]
	public void SelectBall_aims_at_the_nearest_ball_and_SelectBall2_at_the_given_one ()
	{
		var ai = Table ("W white 0 0", "R1 red 2 0", "R2 red 0 1");
		ai.SelectBall (GameObject.FindGameObjectsWithTag ("red"), Named ("W"));
		Assert.Equal (Vector3.forward, Camera ());
		ai.SelectBall2 (Named ("R1"), Named ("W"));
		Assert.Equal (Vector3.right, Camera ());
		Assert.Equal (Vector3.zero, Force ());
	}
}
