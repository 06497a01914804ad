/*
 * Empty component: Start and Update contain no code.
 */
using UnityEngine;
using System;

[Serializable]
public class CameraControll : MonoBehaviour 
{
	void Start ()
	{
		
	}
	
	void Update ()
	{
	
	}
}
