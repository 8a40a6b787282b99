/*
 * Shows only a Back button in the scaled 1024x768 layout that returns to the main menu scene;
 * Start and Update are empty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MoreGamesController_Script : MonoBehaviour
{
	private float originalWidth = 1024.0f;				//Screen width
    private float originalHeight = 768.0f;				//Screen height
    private Vector3 scale;
    public GUISkin skin;
	
	void Start ()
	{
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
		GUI.skin.label.fontSize = 30;
		
		// originalHeight - 120 = 648, so the 100-unit button ends 20 units above the bottom edge.
		if(GUI.Button( new Rect(100,originalHeight -120,100,100), "Back"))
		{
			Application.LoadLevel("mainMenuScene");
		}
		
		GUI.matrix = svMat;
	}
}
