/*
 * Maps the level number saved under "LevelNumer" (1 to 4) to a gameplay scene name, then loads
 * that scene asynchronously and yields until the load finishes.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingScript : MonoBehaviour
{
	string loadLevel;
	
	IEnumerator Start()
	{
		int levelNumber = PlayerPrefs.GetInt("LevelNumer");
		
		switch(levelNumber)
		{
			case 1:
				loadLevel = "gamePlayScene 1";
			break;
			
			case 2:
				loadLevel = "gamePlayScene 2";
			break;
			
			case 3:
				loadLevel = "gamePlayScene 3";
			break;
			
			case 4:
				loadLevel = "gamePlayScene 4";
			break;
		}
		
		AsyncOperation async = Application.LoadLevelAsync(loadLevel);
		yield return async;
	}
}
