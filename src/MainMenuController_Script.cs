/*
 * Draws the main menu in a scaled 1024x768 layout with play, external web page and settings
 * buttons. Each button plays a click through the StartUpSoundController_Script found in the scene,
 * and Escape quits. When the pause menu has set isFromGamePlay before returning here, Start tells
 * that controller to switch to menu music and clears the flag.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MainMenuController_Script : MonoBehaviour
{
	private float originalWidth = 1024.0f; 	//Screen width
    private float originalHeight = 768.0f;	//Screen Height
    private Vector3 scale;
    public GUISkin skin;
	
	//--------For Sound---------
	public StartUpSoundController_Script startUpSoundController;
	
	//Game After pause go to menu
	public static bool isFromGamePlay;
	
	//-------For Button-------
	public GUIStyle bgLayerStyle;
	
	public GUIStyle playButtonSyle;
	public GUIStyle moreGamesButtonSyle;
	public GUIStyle settingsButtonSyle;
	
	void Start ()
	{
		//Start Up function
		startUpSoundController = GameObject.FindObjectOfType(typeof(StartUpSoundController_Script)) as StartUpSoundController_Script;
		
		//After pause game change to main menu sound
		if(isFromGamePlay == true)
		{
			startUpSoundController.SendMessage("setMenuBGMusic");
			// Cleared so the music switch happens only once per return from gameplay.
			isFromGamePlay = false;
		}
	}
	
	void Update ()
	{
		//Excit current application 
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	void OnGUI ()
	{
		scale.x = (Screen.width / originalWidth);
        scale.y = (Screen.height / originalHeight);
        scale.z = 1.0f;
        // The previous GUI matrix is kept so the scaling applies only to this menu's drawing and
        // is undone at the end.
        var svMat = GUI.matrix;
		GUI.skin = skin;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		
		//---------BG----------
		GUI.Box(new Rect(0, 0, originalWidth, originalHeight),string.Empty,bgLayerStyle);
		
		//---------Play Button---------
		if(GUI.Button( new Rect(200,250,163,96),string.Empty,playButtonSyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("carGarageScene");
		}
		//--------MoreGames Button----------
		if(GUI.Button( new Rect(200,400,163,96),string.Empty,moreGamesButtonSyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Games%20Dev&hl=en");
		}
		//--------Setting Button---------
		if(GUI.Button( new Rect(200,550,163,96),string.Empty,settingsButtonSyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("settingsSoundMenu");
		}

		GUI.matrix = svMat;
	}
}
