using System;

/// <summary>
/// The players' names, kept across the match's scenes.
/// </summary>
public class snooker_Global {

	public static string name1 = "Player 1", name2 = "Player 2";
}
