using System;
using UnityEngine;

/// <summary>
/// Its flag tells GarageController that a car has reached this second target.
/// </summary>
[System.Serializable]
public class GarageTarget2Controller_Script : MonoBehaviour
{
	//For GarageHopper
	public static bool setTriggerOFF; //Fo managing goo triggerCaller
	
	void OnCollisionEnter ( Collision other)
	{
		setTriggerOFF = true;
	}
}
