using UnityEngine;
using System;

/// <summary>
/// Holds no logic: Start is empty and there are no fields.
/// </summary>
[Serializable]
public class redballs : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
}
