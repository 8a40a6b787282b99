/*
 * Runs the garage car selection screen, showing one car from grageCarsArray and storing its
 * 1-based number under "SelectedPlayerCar". Next and Previous act only after
 * GarageTarget1Controller_Script's collision has frozen the car and set isNotDisableFunction. A
 * step activates the neighbouring car, makes the target a trigger again and unfreezes cars. When
 * GarageTarget2Controller_Script's collision sets setTriggerOFF, Update moves the car that was
 * left behind to a fixed local position and hides it. The race and back buttons load other scenes.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GarageController_Script : MonoBehaviour
{
	private float originalWidth = 1024.0f; 		//Screen width
    private float originalHeight = 768.0f; 		//Screen height
    private Vector3 scale;
    public GUISkin skin;
	
	/// <summary>
	/// Holds the 1-based number of the shown car; the array index is this minus one, so a value
	/// must lie in 1..grageCarsArray.Length.
	/// </summary>
	int carsButtonCounter = 1; 					//Var for Cars Number 
	
	public GameObject[] grageCarsArray; 		//For Array for GarageCars
	public GameObject[] targetArray; 			//Array for GarageCaller
	
	/// <summary>
	/// Set true by Next and false by Previous; Update uses it to find the car left behind, which is
	/// index counter-2 after Next and index counter after Previous.
	/// </summary>
	bool isNext = false; 						//To manage scenarios
	/// <summary>
	/// Static so the garage target's collision handler can set it; every Next/Previous step clears
	/// it, allowing one step per car arrival.
	/// </summary>
	public static bool isNotDisableFunction; 	//Boolean for Garage Caller
	
	//----------For Sound---------
	public StartUpSoundController_Script startUpSoundController;
	
	//----------For Parse za Buttons-----------
	public GUIStyle nextButtonStyle;
	public GUIStyle previousButtonStyle;
	public GUIStyle backButtonStyle;
	public GUIStyle raceButtonStyle;
	//-----------------------
	
	void Start ()
	{
		if(PlayerPrefs.HasKey("SelectedPlayerCar"))
		{
			// The stored number is used directly as a 1-based index, so it must match a slot in
			// grageCarsArray.
			carsButtonCounter = PlayerPrefs.GetInt("SelectedPlayerCar");
			grageCarsArray[carsButtonCounter-1].SetActive(true);
		}
		else
		{
			carsButtonCounter = 1;
			grageCarsArray[carsButtonCounter-1].SetActive(true);
		}
		
		startUpSoundController = GameObject.FindObjectOfType(typeof(StartUpSoundController_Script)) as StartUpSoundController_Script;
			
		// Both flags are static and keep their values across scene loads, so they are reset here
		// to lock navigation until the first target collision.
		isNotDisableFunction = false;
		GarageTarget2Controller_Script.setTriggerOFF = false;
	}
	
	void Update ()
	{
		// setTriggerOFF stays true until the next Next/Previous press, so this block repeats every
		// frame until then; each repeat writes the same position, active state and saved number.
		if(GarageTarget2Controller_Script.setTriggerOFF == true)
		{
			// A solid target makes the arriving car collide with it; Next/Previous set it back to
			// a trigger before the next car moves.
			targetArray[0].collider.isTrigger = false;
			
			if(isNext == true)
			{
				// After Next from car 2 to 3, the counter is 3, so index 1 (car 2) is moved back
				// and hidden, and 3 is saved.
				grageCarsArray[carsButtonCounter - 2].transform.localPosition = new Vector3(-29.47121f,-11.43495f, -79.96838f);
				grageCarsArray[carsButtonCounter - 2].SetActive(false);
				PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
			}
			else
			{
				// After Previous from car 3 to 2, the counter is 2, so index 2 (car 3) is the car
				// left behind.
				grageCarsArray[carsButtonCounter].transform.localPosition = new Vector3(-29.47121f,-11.43495f, -79.96838f);
				grageCarsArray[carsButtonCounter].SetActive(false);
				PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
			}
		}
	}
	
	void OnGUI ()
	{
		// All Rects are in a 1024x768 layout scaled to the real screen, e.g. 2048x1536 gives a
		// scale of 2; the saved matrix is restored at the end.
		scale.x = (Screen.width / originalWidth);
        scale.y = (Screen.height / originalHeight);
        scale.z = 1.0f;
        var svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin = skin;
		GUI.skin.button.fontSize = 30;
		
		//-----------------------------
		
		//-------Race Go Button-------
		if(GUI.Button( new Rect(862,660,163,96),string.Empty,raceButtonStyle))
		{
			// Saves the choice before loading the race; freezeCar is cleared because a static
			// keeps its value into the next scene.
			PlayerPrefs.SetInt("SelectedPlayerCar", carsButtonCounter);
			startUpSoundController.SendMessage("playButtonSound");
			GarageCar_Script.freezeCar = false;
			Application.LoadLevel("levelScene");
		}
		
		//-----------------------
		//-------Return Back-------
		if(GUI.Button( new Rect(0,660,163,96),string.Empty,backButtonStyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			GarageCar_Script.freezeCar = false;
			Application.LoadLevel("mainMenuScene");
		}
		
		//-----------------------
		//-------Dispay Next Car Button--------
		if(carsButtonCounter < 6)
		{
			if(GUI.Button( new Rect(920, 320, 59, 139),string.Empty, nextButtonStyle))
			{
				startUpSoundController.SendMessage("playButtonSound");
				
				if(carsButtonCounter < 6 && isNotDisableFunction == true)
				{
					// Every case does the same work: unfreeze, clear setTriggerOFF, re-arm the
					// target trigger, and activate index counter, which is the slot after the
					// current car. It then records the direction, locks navigation until the next
					// arrival and advances the counter.
					switch(carsButtonCounter)
					{
						case 1:
							GarageCar_Script.freezeCar = false;
							GarageTarget2Controller_Script.setTriggerOFF = false;
							targetArray[0].collider.isTrigger = true;
							grageCarsArray[carsButtonCounter].SetActive(true);
							isNext = true;
							isNotDisableFunction = false;
							carsButtonCounter = carsButtonCounter + 1;
						break;
						
						case 2:
							GarageCar_Script.freezeCar = false;
							GarageTarget2Controller_Script.setTriggerOFF = false;
							targetArray[0].collider.isTrigger = true;
							grageCarsArray[carsButtonCounter].SetActive(true);
							isNext = true;
							isNotDisableFunction = false;
							carsButtonCounter = carsButtonCounter + 1;
						break;
						
						case 3:
							GarageCar_Script.freezeCar = false;
							GarageTarget2Controller_Script.setTriggerOFF = false;
							targetArray[0].collider.isTrigger = true;
							grageCarsArray[carsButtonCounter].SetActive(true);
							isNext = true;
							isNotDisableFunction = false;
							carsButtonCounter = carsButtonCounter + 1;
						break;
						
						case 4:
							GarageCar_Script.freezeCar = false;
							GarageTarget2Controller_Script.setTriggerOFF = false;
							targetArray[0].collider.isTrigger = true;
							grageCarsArray[carsButtonCounter].SetActive(true);
							isNext = true;
							isNotDisableFunction = false;
							carsButtonCounter = carsButtonCounter + 1;
						break;
						
						case 5:
							GarageCar_Script.freezeCar = false;
							GarageTarget2Controller_Script.setTriggerOFF = false;
							targetArray[0].collider.isTrigger = true;
							grageCarsArray[carsButtonCounter].SetActive(true);
							isNext = true;
							isNotDisableFunction = false;
							carsButtonCounter = carsButtonCounter + 1;
						break;
						
						case 6:
							GarageCar_Script.freezeCar = false;
							GarageTarget2Controller_Script.setTriggerOFF = false;
							targetArray[0].collider.isTrigger = true;
							grageCarsArray[carsButtonCounter].SetActive(true);
							isNext = true;
							isNotDisableFunction = false;
							carsButtonCounter = carsButtonCounter + 1;
						break;
					}
				}
			}
	
		}
		//-----------------------
		//----Disaply Prevoius Car Button-----
		if(carsButtonCounter > 1)
		{
			if(GUI.Button( new Rect(30, 320, 59, 139),string.Empty,previousButtonStyle))
			{
				startUpSoundController.SendMessage("playButtonSound");
				
				if(carsButtonCounter > 1 && isNotDisableFunction == true)
				{
					switch(carsButtonCounter)
					{
						case 2:
							GarageCar_Script.freezeCar = false;
							GarageTarget2Controller_Script.setTriggerOFF = false;
							targetArray[0].collider.isTrigger = true;
							grageCarsArray[carsButtonCounter - 2].SetActive(true);
							isNext = false;
							isNotDisableFunction = false;
							carsButtonCounter = carsButtonCounter - 1;
						break;
						
						case 3:
							GarageCar_Script.freezeCar = false;
							GarageTarget2Controller_Script.setTriggerOFF = false;
							targetArray[0].collider.isTrigger = true;
							grageCarsArray[carsButtonCounter - 2].SetActive(true);
							isNext = false;
							isNotDisableFunction = false;
							carsButtonCounter = carsButtonCounter - 1;
						break;
						
						case 4:
							GarageCar_Script.freezeCar = false;
							GarageTarget2Controller_Script.setTriggerOFF = false;
							targetArray[0].collider.isTrigger = true;
							grageCarsArray[carsButtonCounter - 2].SetActive(true);
							isNext = false;
							isNotDisableFunction = false;
							carsButtonCounter = carsButtonCounter - 1;
						break;
						
						case 5:
							GarageCar_Script.freezeCar = false;
							GarageTarget2Controller_Script.setTriggerOFF = false;
							targetArray[0].collider.isTrigger = true;
							grageCarsArray[carsButtonCounter - 2].SetActive(true);
							isNext = false;
							isNotDisableFunction = false;
							carsButtonCounter = carsButtonCounter - 1;
						break;
						
						case 6:
							GarageCar_Script.freezeCar = false;
							GarageTarget2Controller_Script.setTriggerOFF = false;
							targetArray[0].collider.isTrigger = true;
							grageCarsArray[carsButtonCounter - 2].SetActive(true);
							isNext = false;
							isNotDisableFunction = false;
							carsButtonCounter = carsButtonCounter - 1;
						break;
					}
				}
			}
		}
		
		GUI.matrix = svMat;
	}
}
