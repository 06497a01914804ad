using UnityEngine;
using Xunit;
using static ApplyAITests;

// The rules that ComputerAI's choices rest on.
public class ComputerAITests
{
	readonly ComputerAI ai = new ComputerAI ();

	GameObject[] Lock () { return ai.LockBall (GameObject.FindGameObjectsWithTag ("red"), Named ("W"), GameObject.FindGameObjectsWithTag ("aipocket"), radius, layer); }

	[Fact]
	public void A_ball_in_the_way_stops_the_pot_and_the_hit ()
	{
		Table ("W white 0 0", "B blue 1 0", "R1 red 2 0", "P aipocket 4 0");
		Assert.Null (Lock ());
		Assert.False (ai.potable (Named ("W"), Named ("R1"), radius, layer));
	}

	[Fact]
	public void A_pocket_behind_the_ball_is_not_played_and_the_straightest_pot_is_picked ()
	{
		Table ("W white 0 0", "R1 red 2 0", "P1 aipocket -1 1");
		Assert.Null (Lock ());
		Table ("W white 0 0", "R1 red 2 0", "P1 aipocket 4 2", "P2 aipocket 4 0", "P3 aipocket 4 -2");
		Assert.Equal (new[] { Named ("R1"), Named ("P2") }, Lock ());
	}

	[Fact]
	public void Power_grows_with_distance_up_to_5 ()
	{
		Table ("W white 0 0", "R1 red 1 0", "P aipocket 4 0", "P2 aipocket 6 0", "Q aipocket 40 0");
		Assert.True (ai.CalculatePower (Named ("W"), Named ("R1"), Named ("P2")) > ai.CalculatePower (Named ("W"), Named ("R1"), Named ("P")));
		Assert.Equal (5, ai.CalculatePower (Named ("W"), Named ("R1"), Named ("Q")));
	}
}
