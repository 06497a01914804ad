using UnityEngine;
using System;

/// <summary>
/// A target ball and the pocket it is played into.
/// </summary>
[Serializable]
public class Targetball {

	public GameObject targetBall;
	public GameObject targetPocket;

	public GameObject getTargetBall () {
		return targetBall;
	}

	public GameObject getTargetPocket () {
		return targetPocket;
	}
}
