/*
 * Drives a garage display car on two front-wheel colliders. Each frame it derives engine RPM from
 * wheel speed, picks a gear, and applies torque scaled by a shared static speed factor. The static
 * freezeCar flag, set by other scripts, switches between driving (factor 2.5, free body) and a
 * stopped, fully constrained body.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GarageCar_Script : MonoBehaviour
{
	//Wheel Components
	public WheelCollider FrontLeftWheel; 
	public WheelCollider FrontRightWheel;
	
	//For gears and its management
	public float[] GearRatio; 
	public int CurrentGear;
	public float EngineTorque = 600.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	public static float speedFactor;
	private float EngineRPM;
	
	private float originalWidth = 1024.0f; 	//Screen Width
	private float originalHeight = 768.0f; 	//Screen height
	private Vector3 scale;
	public GUISkin skin;
	
	//To limit car grage speed and to lock it
	public static bool freezeCar;
	
	void Start ()
	{
		//Make car's mass and centre, proper
		rigidbody.centerOfMass = new Vector3(-0.013f,0,0); 
	}
	
	void Update () 
	{	
		//----------Mnaging drags for car on road-----------
		rigidbody.drag = rigidbody.velocity.magnitude / 250;
		//-------------------------------------------------
		
		//----------Managing Car---------
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		ShiftGears();
		
		// Torque uses speedFactor before it is refreshed below, so a freezeCar change reaches the
		// wheels one frame later. With torque 600, ratio 3 and factor 2.5, each wheel gets 600 / 3
		// * 2.5 = 500.
		FrontLeftWheel.motorTorque = (this.EngineTorque/this.GearRatio[this.CurrentGear]) * speedFactor;
		FrontRightWheel.motorTorque = (this.EngineTorque/this.GearRatio[this.CurrentGear]) * speedFactor;
		
		if(freezeCar == true)
		{
			speedFactor = 0;
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
		else
		{
			speedFactor = 2.5f;
			rigidbody.constraints = RigidbodyConstraints.None;
		}
		//-----------------------------
	}
	
	//-----------function for gears-------
	public virtual void ShiftGears()
	{
		// Upshift takes the first ratio from index 0 whose front-left rpm product stays under
		// MaxEngineRPM. For rpm 900, ratios {4,3,2} and a max of 3000, 3600 fails and 2700 passes,
		// giving gear 1; if none fits, the gear is unchanged.
		if(EngineRPM >= MaxEngineRPM)
		{
			int AppropriateGear = CurrentGear;
	
			for(int i=0; i<GearRatio.Length; i++)
			{
				if(FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					AppropriateGear = i;
					break;
				}
			}
				
			CurrentGear = AppropriateGear;
		}
	
		if(EngineRPM <= MinEngineRPM)
		{
			int AppropiateGear = CurrentGear;
	
			// Downshift searches from the last index for the first product above MinEngineRPM. For
			// rpm 300, min 1000 and ratios {4,3,2}, 600 and 900 fail and 1200 passes, giving gear
			// 0.
			for(int j=GearRatio.Length-1; j>=0; j--)
			{
				if(FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM )
				{
					AppropiateGear = j ;
					break;
				}
			}

			CurrentGear = AppropiateGear;
		}
	}
	//-------------------------------------
}
