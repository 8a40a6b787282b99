/*
 * Drives the player car each frame and draws its touch controls. Update averages the front wheel
 * rpm into an engine rpm through the current gear ratio, lets ShiftGears pick a gear, then applies
 * torque scaled by speedFactor and steers from device tilt on mobile or the horizontal axis
 * elsewhere. OnGUI draws a 1024x768 layout scaled to the screen, and its buttons set speedFactor,
 * drag, position and camera. Throttle, brake and reverse act only once Timer_Script.startRace is
 * set.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerCar_Script : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque;
	public float MaxEngineRPM;
	public float MinEngineRPM;
	public float speedFactor;
	public float throttle;
	/// <summary>
	/// Derived from wheel rpm in Update; no separate engine simulation exists.
	/// </summary>
	private float EngineRPM;
	private GameObject[] checkPointsArray;
	public static bool disableControls;
	public static int packageBarWidth = 500;
	/// <summary>
	/// Reference layout size; every GUI Rect below is in these units.
	/// </summary>
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;
	public bool offRoad;
	public int speedoMeter;
	public GameObject carFollowSoundGO;
	/// <summary>
	/// Inspector-assigned transforms used for the reset position, while the sorted checkPointsArray
	/// supplies the reset heading; both are indexed by carsController_Script.player_checkPoint.
	/// </summary>
	public Transform[] checkpointsArray;
	public StartUpSoundController_Script startUpSoundController;
	private int cameraCounter;
	public Texture bgLayertopTexture;
	public Texture bgLayerbottomTexture;
	public PlayerCar_Script()
	{
		EngineTorque = 600f;
		MaxEngineRPM = 3000f;
		MinEngineRPM = 1000f;
		throttle = 10f;
	}
	
	public virtual void Start()
	{
		rigidbody.centerOfMass = new Vector3(0.01f,0,0);
		
		checkPointsArray = GameObject.FindGameObjectsWithTag("checkPoints");
		// Checkpoint objects must be named with integers, so array index follows numeric name
		// order.
		checkPointsArray = SortingGO_Script.SortArray(checkPointsArray);
		startUpSoundController = (StartUpSoundController_Script)UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
		startUpSoundController.SendMessage("setGamePlayBGMusic");
		carFollowSoundGO = GameObject.Find("StartUpController");
		cameraCounter = 0;
		// The camera cycle starts at state 0 with only the main camera on.
		GameObject.Find("frontCamera").camera.enabled = false;
	}
	
	public virtual void Update()
	{
		// Cleared every frame, so the brake's drag of 4 lasts only while its button is held.
		rigidbody.drag = 0;
		// Example: wheel rpm 200 and 240 with ratio 5 gives (220) * 5 = 1100.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		// Shifting before torque is applied makes the torque use the new gear's ratio.
		ShiftGears();
		// speedFactor 0 gives no drive and -1 drives backwards.
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedFactor;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedFactor;
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			FrontLeftWheel.steerAngle = 15 * Input.acceleration.x;
			FrontRightWheel.steerAngle = 15 * Input.acceleration.x;
		}else{
			FrontLeftWheel.steerAngle = 10 * Input.GetAxis("Horizontal");
			FrontRightWheel.steerAngle = 10 * Input.GetAxis("Horizontal");
		}
		// Speed in metres per second times 1.2, truncated.
		speedoMeter = (int)(rigidbody.velocity.magnitude * 1.2f);
		carFollowSoundGO.transform.position = transform.position;
	}
	
	
	
	public virtual void ShiftGears()
	{
		int AppropriateGear;
		// Upshift picks the lowest-index gear keeping left wheel rpm below the maximum. Example:
		// ratios {4,3,2}, left rpm 900, max 3000: 3600 fails, 2700 passes, so gear 1; if none
		// passes the gear stays.
		if(EngineRPM >= MaxEngineRPM)
		{
			AppropriateGear = CurrentGear;
			for(int i = 0; i < GearRatio.Length; i++){
				if(FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					AppropriateGear = i;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
		// Downshift scans from the last gear back. Example: ratios {4,3,2}, left rpm 300, min
		// 1000: 600 and 900 fail, 1200 passes, so gear 0.
		if(EngineRPM <= MinEngineRPM)
		{
			AppropriateGear = CurrentGear;
			for(int j = GearRatio.Length - 1; (j >= 0); j--){
				if(FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM){
					AppropriateGear = j;
					break;
				}
				
			}
			
			CurrentGear = AppropriateGear;
		}
	}
	
	public GUIStyle raceButtonStyle;
	public GUIStyle brakeButtonStyle;
	public GUIStyle reverseButtonStyle;
	public GUIStyle resetButtonStyle;
	public GUIStyle cameraButtontStyle;
	public GUIStyle speedTextStyle;
	
	public virtual void OnGUI()
	{
		// Example: a 2048x1536 screen gives scale 2 on both axes.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height/ originalHeight;
		scale.z = 1;
		
		// Restored at the end so later GUI drawing is not scaled.
		Matrix4x4 svMat = GUI.matrix;
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin = skin;
		GUI.skin.button.fontSize = 30;
		GUI.skin.label.fontSize = 40;
		
		GUI.DrawTexture(new Rect(0,76,originalWidth,171),bgLayertopTexture);
		GUI.DrawTexture(new Rect(0,643,originalWidth,125),bgLayerbottomTexture);
		
		if(!disableControls){
	
			// For throttling
			if(GUI.RepeatButton(new Rect(870,555,175,225),string.Empty,raceButtonStyle))
		    { 
				if(Timer_Script.startRace)
					speedFactor = 1;
			}else{
				if(Timer_Script.startRace)
		    		speedFactor = 0;
			}
		
			// For braking
			if(GUI.RepeatButton(new Rect(12,535,225,225),string.Empty,brakeButtonStyle) && Timer_Script.startRace){
				rigidbody.drag = 4;
			}
			
			// Placed after the throttle block so -1 overrides the 0 set while throttle is not
			// held.
			if(GUI.RepeatButton(new Rect(274,692,234,64),string.Empty,reverseButtonStyle) && Timer_Script.startRace)
		    { 
		    	speedFactor = -1;
		    }
			
			// Heading is reset only after the race starts, but the position is reset on any press.
			if(GUI.Button(new Rect(515,692,235,64),string.Empty,resetButtonStyle))
		    { 
				if(Timer_Script.startRace)
				{
					Vector3 v3 = transform.eulerAngles;
					v3.y = checkPointsArray[carsController_Script.player_checkPoint].transform.eulerAngles.y;
					transform.eulerAngles = v3;
				}

				transform.position = checkpointsArray[carsController_Script.player_checkPoint].transform.position;
		    }
			
			// Cycles: 0 to a farther chase view, 1 to the front camera, 2 back to the main camera
			// at 16 by 6.
			if(GUI.Button(new Rect(-1,186,128,128),string.Empty,cameraButtontStyle)){
				switch(cameraCounter){
				case 0: 
					CameraSmoothFollow_Script.distance = 30;
					CameraSmoothFollow_Script.height   = 8;
					cameraCounter = 1;
					break;
	
				case 1:
					GameObject.Find("frontCamera").camera.enabled = true;
					GameObject.Find("Main Camera").camera.enabled = false;
					cameraCounter = 2;
					break;
	
				case 2:
					GameObject.Find("frontCamera").camera.enabled = false;
					GameObject.Find("Main Camera").camera.enabled = true;
					CameraSmoothFollow_Script.distance = 16;
					CameraSmoothFollow_Script.height   = 6;
					cameraCounter = 0;
					break;
				 }
			}
		}
				// Drawn even while controls are disabled.
				GUI.Label(new Rect(460,78,100,50),speedoMeter.ToString(),speedTextStyle);
		GUI.matrix = svMat;
	}
}
