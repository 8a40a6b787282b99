using System;
using UnityEngine;

/// <summary>
/// On the main camera: follows the target from distance behind and height above it. The camera
/// button of PlayerCar_Script changes both.
/// </summary>
[System.Serializable]
public class CameraSmoothFollow_Script : MonoBehaviour
{
	public Transform target;
	public static float distance = 16.0f;
	public static float height = 6.0f;
	public float damping = 3.0f;
	
	void LateUpdate ()
	{
		//----------Move part of the way to the point behind and above the target----------
		Vector3 wantedPosition = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wantedPosition, damping * Time.deltaTime);
		//----------------------------------------------------------------------------------
		
		transform.LookAt(target);
	}
}
