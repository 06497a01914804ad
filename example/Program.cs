// Stands in for the Unity engine and the scene, which are not rebuilt here: lays out a table from
// a text file, sets the fields an inspector would, runs the job named on the command line in the
// player loop and prints what it changed.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public const float radius = 0.2f; // every ball's radius
	public static readonly LayerMask layer = 1; // the balls are on layer 0

	// One object a line: NAME TAG X Z, with TAG white (the cue ball), red or aipocket, and y 0.
	public static ApplyAI Table (params string[] lines)
	{
		PlayerLoop.scene.Clear ();
		var ai = new GameObject ("AI").AddComponent<ApplyAI> ();
		ai.snooker_cont = ai.gameObject.AddComponent<snooker_Controller> ();
		ai.snooker_cont.camera_main = new GameObject ("Camera");
		foreach (var line in lines) {
			var f = line.Split (' ');
			var g = new GameObject (f[0]) { tag = f[1] };
			g.transform.position = new Vector3 (float.Parse (f[2]), 0, float.Parse (f[3]));
			if (f[1] != "aipocket")
				g.AddComponent<SphereCollider> ().radius = radius;
			if (f[1] == "white")
				(ai.snooker_cont.ball_main = g).AddComponent<Rigidbody> ();
		}
		return ai;
	}

	public static GameObject Named (string name) => PlayerLoop.scene.Find (g => g.name == name);

	// A CheckAI on the cue ball, with its pair set to the named ball and pocket.
	public static void Bench (GameObject white, string ball, string pocket)
	{
		var check = white.AddComponent<CheckAI> ();
		check.whiteBall = white;
		check.radius = radius;
		check.layer = layer;
		check.lockballandPocket = new[] { Named (ball), Named (pocket) };
	}

	static GameObject Child (GameObject parent, string name)
	{
		var child = new GameObject (name);
		child.transform.SetParent (parent.transform);
		return child;
	}

	static string Show (Vector3 v) => v.x + " " + v.y + " " + v.z;

	public static void Main (string[] args)
	{
		if (args[0] == "matchover") {
			PlayerLoop.scene.Clear ();
			snooker_Global.name1 = args[1];
			snooker_Controller.score1 = int.Parse (args[2]);
			snooker_Global.name2 = args[3];
			snooker_Controller.score2 = int.Parse (args[4]);
			var screen = new GameObject ("MatchOver");
			foreach (var side in new[] { "win", "loss" }) {
				var slot = Child (screen, side);
				Child (slot, "Name").AddComponent<Text> ();
				Child (slot, "Score").AddComponent<Text> ();
			}
			var result = Child (screen, "Result").AddComponent<Image> ();
			var over = screen.AddComponent<MatchOver> ();
			over.P1Win = new Sprite { name = "P1Win" }; // blank placeholders for the art
			over.P2Win = new Sprite { name = "P2Win" };
			over.draw = new Sprite { name = "draw" };
			PlayerLoop.Run (0.02f);
			foreach (var side in new[] { "win", "loss" })
				Console.WriteLine (side + " " + screen.transform.Find (side + "/Name").GetComponent<Text> ().text + " " + screen.transform.Find (side + "/Score").GetComponent<Text> ().text);
			Console.WriteLine ("result " + result.sprite.name);
			return;
		}
		var ai = Table (File.ReadAllLines (args[1]));
		var white = ai.snooker_cont.ball_main;
		var reds = GameObject.FindGameObjectsWithTag ("red");
		if (args[0] == "findball")
			ai.StartCoroutine (ai.FindBall (reds, white, radius, layer));
		if (args[0] == "potball")
			ai.StartCoroutine (ai.PotBall (Named (args[2]), white, radius, layer));
		if (args[0] == "selectball")
			ai.SelectBall (reds, white);
		if (args[0] == "selectball2")
			ai.SelectBall2 (Named (args[2]), white);
		if (args[0] == "checkai")
			Bench (white, args[2], args[3]);
		PlayerLoop.Run (args[0] == "checkai" ? 25 : 4);

		bool shot = args[0] == "findball" || args[0] == "potball";
		if (shot)
			Console.WriteLine ("target " + (ai.TargetBall == null ? "none" : ai.TargetBall.name));
		if (args[0] != "checkai")
			Console.WriteLine ("camera " + Show (ai.snooker_cont.camera_main.transform.forward));
		if (shot)
			Console.WriteLine ("power " + snooker_Controller.variable + " clevel " + snooker_Controller.clevel);
		if (!args[0].StartsWith ("select"))
			Console.WriteLine ("force " + Show (white.GetComponent<Rigidbody> ().force));
	}
}
