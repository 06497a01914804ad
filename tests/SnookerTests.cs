/*
 * Runs each job through the scripts on small tables built by Program.Table, then checks the force
 * added to the cue ball, the camera's direction, the static power values and the printed text.
 * Table clears the scene first, so each test starts on its own table. PlayerLoop.Run counts from
 * the current clock, so the waits stay relative even though time carries over from test to test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Program;

[assembly: CollectionBehavior (DisableTestParallelization = true)] // one scene, one clock

// Each job through the scripts on a table laid out as the example does (NAME TAG X Z).
public class SnookerTests
{
	/// <summary>
	/// All four lie on the x axis in this order, so B sits between R1 and P: adding B blocks the
	/// pocket path but leaves the path from W to R1 clear.
	/// </summary>
	const string W = "W white 0 0", R1 = "R1 red 2 0", B = "B blue 3 0", P = "P aipocket 4 0";
	readonly StringWriter output = new StringWriter ();
	readonly ComputerAI ai = new ComputerAI ();

	/// <summary>
	/// xUnit makes a new instance for each test, so each one gets a fresh writer that catches what
	/// the scripts print.
	/// </summary>
	public SnookerTests () { Console.SetOut (output); }

	static Vector3 Force () => Named ("W").GetComponent<Rigidbody> ().force;

	static Vector3 Camera () => Named ("Camera").transform.forward;

	static ApplyAI FindBall (params string[] lines)
	{
		var applyAI = Table (lines);
		applyAI.StartCoroutine (applyAI.FindBall (GameObject.FindGameObjectsWithTag ("red"), Named ("W"), radius, layer));
		return applyAI;
	}

	// ApplyAI: the computer's turn
	[Fact]
	public void FindBall_pots_a_straight_red_after_aiming_for_3_seconds ()
	{
		var applyAI = FindBall (W, R1, P);
		PlayerLoop.Run (2.9f);
		Assert.Equal (Vector3.right, Camera ());
		Assert.Equal (Vector3.zero, Force ());
		PlayerLoop.Run (0.2f);
		Assert.Equal (900, snooker_Controller.clevel);
		Assert.Equal (3.5f, snooker_Controller.variable); // CalculatePower over 2 + 2
		// CalculatePower gives 2.5 + (2 + 2) × 0.25 = 3.5, and 3.5 × 900 × 1.5 = 4725; the last
		// argument compares to one decimal place.
		Assert.Equal (4725, Force ().x, 1);
		Assert.Equal (Named ("R1"), applyAI.TargetBall);
	}

	[Fact]
	public void FindBall_with_every_pocket_blocked_hits_the_first_red_at_2_5 ()
	{
		FindBall (W, R1, B, P);
		PlayerLoop.Run (4);
		// With the only pocket blocked, the strike is 2.5 × 900 × 1.5 = 3375.
		Assert.Equal (3375, Force ().x, 1);
	}

	[Fact]
	public void FindBall_with_no_reds_strikes_nothing ()
	{
		FindBall (W, P);
		PlayerLoop.Run (4);
		Assert.Contains ("No More Red Balls", output.ToString ());
		Assert.Equal (Vector3.zero, Force ());
	}

	[Theory]
	[InlineData (P, 4725)]
	[InlineData (B, 3375)] // no pocket: straight at the ball, at 2.5
	public void PotBall_pots_the_given_ball_or_hits_it_straight (string line, float force)
	{
		// R2 is a second red off the axis; the assertions show that R1, the ball passed in, stays
		// the target.
		var applyAI = Table (W, R1, "R2 red 0 3", line);
		applyAI.StartCoroutine (applyAI.PotBall (Named ("R1"), Named ("W"), radius, layer));
		PlayerLoop.Run (4);
		Assert.Equal (Named ("R1"), applyAI.TargetBall);
		Assert.Equal (force, Force ().x, 1);
	}

	[Fact]
	public void SelectBall_aims_at_the_nearest_ball_and_SelectBall2_at_the_given_one ()
	{
		var applyAI = Table (W, R1, "R2 red 0 1");
		applyAI.SelectBall (GameObject.FindGameObjectsWithTag ("red"), Named ("W"));
		// R2 at distance 1 is nearer than R1 at 2, so the camera turns along +z.
		Assert.Equal (Vector3.forward, Camera ());
		applyAI.SelectBall2 (Named ("R1"), Named ("W"));
		Assert.Equal (Vector3.right, Camera ());
		Assert.Equal (Vector3.zero, Force ());
	}

	// ComputerAI's rules
	GameObject[] Lock () => ai.LockBall (GameObject.FindGameObjectsWithTag ("red"), Named ("W"), GameObject.FindGameObjectsWithTag ("aipocket"), radius, layer);

	[Fact]
	public void A_ball_in_the_way_stops_the_pot_and_the_hit ()
	{
		// B at x = 1 lies on W's path to R1, so neither that shot nor any pair is possible.
		Table (W, "B blue 1 0", R1, P);
		Assert.Null (Lock ());
		Assert.False (ai.potable (Named ("W"), Named ("R1"), radius, layer));
	}

	[Fact]
	public void A_pocket_behind_the_ball_is_not_played_and_the_straightest_pot_is_picked ()
	{
		Table (W, R1, "Q aipocket -1 1");
		// The contact point for Q is about (2.38, 0, -0.13), and the pocket lies back toward -x,
		// so the cosine is negative and never beats the starting 0.
		Assert.Null (Lock ());
		Table (W, R1, "Q aipocket 4 2", P, "Q2 aipocket 4 -2");
		Assert.Equal (new[] { Named ("R1"), Named ("P") }, Lock ());
	}

	[Fact]
	public void Power_grows_with_distance_up_to_5 ()
	{
		Table (W, R1, P, "Q aipocket 6 0", "Q2 aipocket 40 0");
		// Q gives 2.5 + (2 + 4) × 0.25 = 4, above P's 3.5; Q2 gives 2.5 + 40 × 0.25 = 12.5, which
		// is capped at 5.
		Assert.True (ai.CalculatePower (Named ("W"), Named ("R1"), Named ("Q")) > ai.CalculatePower (Named ("W"), Named ("R1"), Named ("P")));
		Assert.Equal (5, ai.CalculatePower (Named ("W"), Named ("R1"), Named ("Q2")));
	}

	// CheckAI: the bench, with its pair set to the given ball and P
	[Fact]
	public void CheckAI_shoots_at_the_set_pair_then_at_10_s_at_the_pair_it_locks ()
	{
		Table (W, R1, P);
		Bench (Named ("W"), "R1", "P");
		PlayerLoop.Run (9.9f);
		Assert.Equal (4725, Force ().x, 1);
		PlayerLoop.Run (0.2f);
		// Forces add up in this stub, so 9450 is a second strike of 4725.
		Assert.Equal (9450, Force ().x, 1);
	}

	[Fact]
	public void CheckAI_with_every_pocket_blocked_shoots_at_the_first_red_at_2_5 ()
	{
		Table (W, R1, B, P);
		Bench (Named ("W"), "R1", "P");
		PlayerLoop.Run (12);
		// A strike at the set pair, then one at the first red at 2.5 power.
		Assert.Equal (4725 + 3375, Force ().x, 1);
	}

	[Fact]
	public void CheckAI_with_no_reds_says_so_and_does_not_shoot ()
	{
		Table (W, "Y yellow 2 0", P);
		Bench (Named ("W"), "Y", "P");
		PlayerLoop.Run (12);
		Assert.Contains ("No More Red Balls", output.ToString ());
		// Only the first strike, at Y, is recorded; no second strike follows.
		Assert.Equal (4725, Force ().x, 1);
	}

	// MatchOver: the screen that the example builds
	[Theory]
	[InlineData ("5", "3", "win Ann 5\nloss Bob 3\nresult P1Win\n")]
	[InlineData ("3", "5", "win Bob 5\nloss Ann 3\nresult P2Win\n")]
	[InlineData ("4", "4", "win Ann 4\nloss Bob 4\nresult draw\n")]
	public void MatchOver_puts_the_higher_scorer_in_win_and_a_tie_keeps_player_1_there (string score1, string score2, string screen)
	{
		Program.Main (new[] { "matchover", "Ann", score1, "Bob", score2 });
		Assert.Equal (screen, output.ToString ());
	}
}
