using System;
using UnityEngine;

[System.Serializable]
public class PauseController_Script : MonoBehaviour
{	
	private float originalWidth = 1024.0f; 	//Screen width
    private float originalHeight = 768.0f; 	//Screen height
    private Vector3 scale;
    public GUISkin skin;
	
	/// <summary>
	/// Static, so it stays set across scene loads. Start resets it for each race.
	/// </summary>
	public static bool paused; 				//Pause Screen Bool
	public bool resumed;					//Resume Game Bool
	public bool restarted;					//Restart Game Bool
	public bool called_mainMenu;			//Call MainMenu Bool
	
	//--------------For Sound------------
	public StartUpSoundController_Script startUpSoundController;
	
	//-----------Parse for Buttons-----------
	public GUIStyle pauseButtonStyle;
	public GUIStyle bgLayerStyle;
	
	public GUIStyle resumeButtonSyle;
	public GUIStyle replayGamesButtonSyle;
	public GUIStyle mainMenuButtonSyle;
	
	//---------------Pause text-------------
	public Texture pauseTexture;
	
	//----To manage single Ad display----
	bool showLeadBolt;
	public GameObject adsObj;
	
	void Start ()
	{
		//Stare Up function
		startUpSoundController = GameObject.FindObjectOfType(typeof(StartUpSoundController_Script)) as StartUpSoundController_Script;
		
		paused = false;
		showLeadBolt = false;
	}
	
	void Update ()
	{
	}
	
	void OnGUI ()
	{
		scale.x = (Screen.width / originalWidth);
        scale.y = (Screen.height / originalHeight);
        scale.z = 1.0f;
        var svMat = GUI.matrix;
		GUI.skin = skin;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.button.fontSize = 20;
		
		if(paused == true)
		{
			//Video Ad manage on pause
			if(showLeadBolt == true)
			{
				adsObj.SendMessage("ShowAds");
				showLeadBolt = false;
			}
			
			// Time.timeScale is set again on every GUI event while paused. Each exit path must set
			// it back to 1 before leaving.
			Time.timeScale = 0; //To freeze game
			
			//---------BG----------
			GUI.Box(new Rect(0, 0, originalWidth, originalHeight),string.Empty,bgLayerStyle);
			
			//------Pause Text-----
			GUI.DrawTexture(new Rect(400,90,272,30), pauseTexture);
			
			//-----------Resume Game Buttons---------------
			if(GUI.Button( new Rect(450,240,163,96),string.Empty, resumeButtonSyle))
			{
				resumed = true;
			}
			
			//-----------Restart Game Buttons---------------
			if(GUI.Button( new Rect(450,365,163,96),string.Empty, replayGamesButtonSyle))
			{
				restarted = true;
			}
			
			//-----------Main Menu Buttons---------------
			if(GUI.Button( new Rect(450,480,163,96),string.Empty,mainMenuButtonSyle))
			{
				called_mainMenu = true;
			}
			
			//Controlling button function after on and off of pause
			if(resumed)
			{
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				resumed = false;
				paused = false;
				
				//Managing Resume Sound on volume
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
				
				//Addone used, lead bolt
				Destroy(GameObject.Find("LeadBoltAd"));
			}
			
			if(restarted)
			{
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				
				Application.LoadLevel("loadingScene");
				
				restarted = false;
				paused = false;
				
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
				
				//Addone used, lead bolt
				Destroy(GameObject.Find("LeadBoltAd"));
			}
			
			if(called_mainMenu)
			{
				MainMenuController_Script.isFromGamePlay = true;
				
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				
				Application.LoadLevel("mainMenuScene");
				
				called_mainMenu = false;
				paused = false;
				
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
				
				//Addone used, lead bolt
				Destroy(GameObject.Find("LeadBoltAd"));
			}
		}
		else
		{
			// Hides the pause button whenever controls are disabled, so pausing cannot happen
			// while another screen has them locked.
			if(PlayerCar_Script.disableControls == false && GUI.Button( new Rect(897, 246, 128, 128),string.Empty, pauseButtonStyle))
			{
				SoundController_Script.EVolume = 0;
				SoundController_Script.LVolume = 0;
				
				paused = true;
				PlayerCar_Script.disableControls = true;
				
				showLeadBolt = true;
			}
		}
		
		GUI.matrix = svMat;
	}
}
