/*
 * Shows a level select screen with four buttons, reading the unlock flags Level2Unlocked to
 * Level4Unlocked from PlayerPrefs. Choosing an unlocked level stores its number under "LevelNumer"
 * and loads the loading scene, which reads that key. Choosing a locked level opens a popup with
 * its unlock condition instead. Lock textures are drawn over locked buttons, and while a popup is
 * open the level buttons are not drawn, so only the popup's close button responds.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LevelController_Script : MonoBehaviour
{
	private float originalWidth = 1024.0f; 		
	private float originalHeight = 768.0f;
	private Vector3 scale;
	public GUISkin skin;
	
	public Texture lockLevelTexture;			//Texture for Locked Level
	public Texture popUpBGTexture;				//Texture for BG for of PopUp
	
	int level1_Race;
	int level2_Race;
	int level3_Race;
	int level4_Race;
	
	//Bool for popUp display
	bool displayPopUp1;
	bool displayPopUp2;
	bool displayPopUp3;
	
	//-----------Parse for Buttons-----------
	public GUIStyle bgLayerStyle;
	
	public GUIStyle labelStyle;
	public GUIStyle levelButtonsStyle;
	
	public GUIStyle crossButtonStyle;
	public GUIStyle backButtonStyle;
	//-----------------------------
	
	void Start()
	{
		//Conditional Check for Player Prefs
		
		if(PlayerPrefs.HasKey("Level2Unlocked"))
		{
			Debug.Log("hasKey");
		}
		else
		{
			// Missing keys are written as 0, meaning locked, so the lock checks in OnGUI, which
			// compare with 0, draw the overlay from the first run.
			PlayerPrefs.SetInt("Level2Unlocked",0);
		}
		
		if(PlayerPrefs.HasKey("Level3Unlocked"))
		{
			Debug.Log("hasKey");
		}
		else
		{
			PlayerPrefs.SetInt("Level3Unlocked",0);
		}
		
		if(PlayerPrefs.HasKey("Level4Unlocked"))
		{
			Debug.Log("hasKey");
		}
		else
		{
			PlayerPrefs.SetInt("Level4Unlocked",0);
		}

		// Starts with no popup open, so the level buttons are drawn on the first frame.
		displayPopUp1 = false;
		displayPopUp2 = false;
		displayPopUp3 = false;
	}
	
	void Update()
	{
	}
	
	void OnGUI()
	{
		// Uses the same 1024x768 virtual layout as the other menus; the matrix saved here is
		// restored at the end of OnGUI.
		scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1.0f;
        var svMat = GUI.matrix;
		GUI.skin = skin;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		
		GUI.Box(new Rect(0, 0, originalWidth, originalHeight),string.Empty,bgLayerStyle);
		
		// Buttons are drawn only with no popup open, so a click cannot start a level hidden behind
		// a popup.
		if(displayPopUp1 == false && displayPopUp2 == false && displayPopUp3 == false)
		{
			//----------------------levelButtons----------------------
			if(GUI.Button(new Rect(160,133,320,220),string.Empty,levelButtonsStyle))
			{
				// Level 1 has no unlock check. The key must be spelled exactly as LoadingScript
				// reads it, so both must change together.
				PlayerPrefs.SetInt("LevelNumer",1);
				Application.LoadLevel("loadingScene");
			}
			
			if(GUI.Button(new Rect(540,133,320,220),string.Empty,levelButtonsStyle))
			{
				// Only the value 1 counts as unlocked; any other value opens this level's popup.
				if(PlayerPrefs.GetInt("Level2Unlocked") == 1)
				{
					PlayerPrefs.SetInt("LevelNumer",2);
					Application.LoadLevel("loadingScene");
				}
				else
				{
					displayPopUp1 = true;
				}
			}
			
			if(GUI.Button(new Rect(160,388,320,220),string.Empty,levelButtonsStyle))
			{
				if(PlayerPrefs.GetInt("Level3Unlocked") == 1)
				{
					PlayerPrefs.SetInt("LevelNumer",3);
					Application.LoadLevel("loadingScene");
				}
				else
				{
					displayPopUp2 = true;
				}
			}
			
			if(GUI.Button(new Rect(540,388,320,220),string.Empty,levelButtonsStyle))
			{
				if(PlayerPrefs.GetInt("Level4Unlocked") == 1)
				{
					PlayerPrefs.SetInt("LevelNumer",4);
					Application.LoadLevel("loadingScene");
				}
				else
				{
					displayPopUp3 = true;
				}
			}
			
			//--------------------------------------------------------
			
			if(GUI.Button( new Rect(95,615,163,90),string.Empty ,backButtonStyle))
			{
				Application.LoadLevel("carGarageScene");
			}
		}
		
		//------Level Lock Display------
		if(PlayerPrefs.GetInt("Level2Unlocked") == 0)
		{
			GUI.DrawTexture(new Rect(540,133,320,220), lockLevelTexture);
		}
		if(PlayerPrefs.GetInt("Level3Unlocked") == 0)
		{
			GUI.DrawTexture(new Rect(162,390,320,220), lockLevelTexture);
		}
		if(PlayerPrefs.GetInt("Level4Unlocked") == 0)
		{
			GUI.DrawTexture(new Rect(540,390,320,220), lockLevelTexture);
		}
		//-----------------------------
		
		//--------------PopUps-----------
		if(displayPopUp1 == true)
		{
			// The three popups share the same background, label and close-button rects; each close
			// button clears only its own flag.
			GUI.DrawTexture(new Rect(0,180,originalWidth,384), popUpBGTexture);
			GUI.Label(new Rect(350,340,300,500),"To Unlock:\nCross Finish Line atleast 3rd in Level 1", labelStyle);
			
			if(GUI.Button( new Rect(795,265,68,68),string.Empty, crossButtonStyle))
			{
				displayPopUp1 = false;
			}
		}
		
		if(displayPopUp2 == true)
		{
			GUI.DrawTexture(new Rect(0,180,originalWidth,384), popUpBGTexture);
			GUI.Label(new Rect(350,340,300,500),"To Unlock:\nCross Finish Line atleast 2nd in Level 2", labelStyle);
			
			if(GUI.Button( new Rect(795,265,68,68),string.Empty, crossButtonStyle))
			{
				displayPopUp2 = false;
			}
		}
		
		if(displayPopUp3 == true)
		{
			GUI.DrawTexture(new Rect(0,180,originalWidth,384), popUpBGTexture);
			GUI.Label(new Rect(350,340,300,500),"To Unlock:\nCross Finish Line 1st in Level 3", labelStyle);
			
			if(GUI.Button( new Rect(795,265,68,68),string.Empty, crossButtonStyle))
			{
				displayPopUp3 = false;
			}
		}
		//--------------------------------
		GUI.matrix = svMat;
	}
}
