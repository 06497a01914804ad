using System;
using System.IO;
using UnityEngine;
using Xunit;
using static ApplyAITests;

// The AI check bench, through CheckAI on the cue ball, with its pair set to BALL and P.
public class CheckAITests
{
	static string Bench (float seconds, string ball, params string[] lines)
	{
		Table (lines);
		var check = Named ("W").AddComponent<CheckAI> ();
		check.whiteBall = Named ("W");
		check.radius = radius;
		check.layer = layer;
		check.lockballandPocket = new[] { Named (ball), Named ("P") };
		var output = new StringWriter ();
		Console.SetOut (output);
		PlayerLoop.Run (seconds);
		return output.ToString ();
	}

	[Fact]
	public void Start_shoots_at_the_set_pair_and_PotBall_at_10_s_at_the_pair_it_locks ()
	{
		Bench (9.9f, "R1", "W white 0 0", "R1 red 2 0", "P aipocket 4 0");
		Assert.Equal (4725, Force ().x, 1);
		PlayerLoop.Run (0.2f);
		Assert.Equal (9450, Force ().x, 1);
	}

	[Fact]
	public void With_every_pocket_blocked_PotBall_shoots_at_the_first_red_at_2_5 ()
	{
		Bench (12, "R1", "W white 0 0", "R1 red 2 0", "B blue 3 0", "P aipocket 4 0");
		Assert.Equal (4725 + 3375, Force ().x, 1);
	}

	[Fact]
	public void With_no_reds_PotBall_says_so_and_does_not_shoot ()
	{
		Assert.Contains ("No More Red Balls", Bench (12, "Y", "W white 0 0", "Y yellow 2 0", "P aipocket 4 0"));
		Assert.Equal (4725, Force ().x, 1);
	}
}
