using System;
using UnityEngine;

/// <summary>
/// The first target stops the car and allows the next garage button press.
/// </summary>
[System.Serializable]
public class GarageTarget1Controller_Script : MonoBehaviour
{
	//Stop CarGarage and make boolean active for function call
	void OnCollisionEnter ( Collision other)
	{
		GarageCar_Script.freezeCar= true;
		GarageController_Script.isNotDisableFunction = true;
	}
}
