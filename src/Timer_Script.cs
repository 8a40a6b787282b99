/*
 * Runs the race countdown and elapsed timer, sharing results through static fields. Update counts
 * countDown down until startRace, then counts timer up. OnGUI shows the countdown, sets startRace
 * once countDown falls below 1, shows GO until timer reaches 1 second, and draws the elapsed time.
 * Static helpers estimate enemy times from the player's time and rank all six cars by mapping each
 * time to a name in tempHash and sorting timePositionArray.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Timer_Script : MonoBehaviour
{
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;
	/// <summary>
	/// Maps a finish time to a car name; cleared in Start so ranking can run again.
	/// </summary>
	public static Hashtable tempHash = new Hashtable();
	public static UnityScript.Lang.Array timePositionArray = new UnityScript.Lang.Array();
	public static int displayMinutes;
	public static int displaySeconds;
	public static int displayFractionSeconds;
	public static string timerText;
	public static float timer;
	public string countDownText;
	public float countDown;
	public static float player_Timer;
	public static float enemy1_Timer;
	public static float enemy2_Timer;
	public static float enemy3_Timer;
	public static float enemy4_Timer;
	public static float enemy5_Timer;
	public GUIStyle timerStyle;
	public static bool startRace;
	public virtual void Start()
	{
		tempHash.Clear();
		timer = 0;
		// The display shows 03, 02, 01 as countDown falls, then GO below 1.
		countDown = 4f;
		// Update relies on Time.deltaTime, which stays zero while timeScale is 0.
		Time.timeScale = 1;
		startRace = false;
	}
	
	public virtual void Update()
	{
		if(startRace)
			{
				timer = timer + Time.deltaTime;
			}else{
				countDown -= Time.deltaTime;
			}
	}
	
	public virtual void OnGUI()
	{
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height/ originalHeight;
		scale.z = 1;
		
		Matrix4x4 svMat = GUI.matrix;
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin = skin;
		GUI.skin.button.fontSize = 30;
		GUI.skin.label.fontSize = 40;
		displaySeconds = (int)(countDown % 60);
		// startRace is set here, not in Update, and is set again on every later frame.
		if(!(countDown >= 1))
		{
			if(!(timer >= 1))
			{
				countDownText = "GO";
				GUI.Label(new Rect(480,160,150,300),countDownText,timerStyle);
			}
			
			startRace = true;
		}else{
			countDownText = String.Format("{0:00}", displaySeconds);
			GUI.Label(new Rect(480,160,150,300),countDownText,timerStyle);
		}
		
		
		if(startRace)
			GUI.Label(new Rect(811,110,300,300),setTimeFormatforDisplay(timer),timerStyle);
		else
			GUI.Label(new Rect(811,110,300,300),"00:00:00",timerStyle);
		
			GUI.matrix = svMat;
	}
	
	public static void assignTimersToEachCar()
	{
		// Only a timer still at 0 is filled. Example: player time 90 and enemy checkpoint 1000
		// give 90 + 64 = 154.
		if(enemy1_Timer == 0)
			enemy1_Timer = player_Timer + (1064 - carsController_Script.enemy1_checkPoint);
		if(enemy2_Timer == 0)
			enemy2_Timer = player_Timer + (1064 - carsController_Script.enemy2_checkPoint);
		if(enemy3_Timer == 0)
			enemy3_Timer = player_Timer + (1064 - carsController_Script.enemy3_checkPoint);
		if(enemy4_Timer == 0)
			enemy4_Timer = player_Timer + (1064 - carsController_Script.enemy4_checkPoint);
		if(enemy5_Timer == 0)
			enemy5_Timer = player_Timer + (1064 - carsController_Script.enemy5_checkPoint);
	}
	
	public static void setPositionsAccordingToTime()
	{			
		timePositionArray[0] = player_Timer;
		timePositionArray[1] = enemy1_Timer;
		timePositionArray[2] = enemy2_Timer;
		timePositionArray[3] = enemy3_Timer;
		timePositionArray[4] = enemy4_Timer;
		timePositionArray[5] = enemy5_Timer;
		
		// Times are Hashtable keys, so a second call without Clear makes Add throw. After sorting,
		// names are looked up by time.
		tempHash.Add(timePositionArray[0],"YOU");	
		tempHash.Add(distinctTime(1),"RUA");	
		tempHash.Add(distinctTime(2),"RM ROCK'S");	
		tempHash.Add(distinctTime(3),"OMMI");	
		tempHash.Add(distinctTime(4),"MA");	
		tempHash.Add(distinctTime(5),"MAZ");	
		// After sorting, index 0 holds the lowest time and tempHash[time] gives its car name.
		timePositionArray.sort();
	}
	
	// A time equal to one already added is moved to the next float up, so each car keeps its own
	// key and, on a tie, the car added first ranks first.
	static float distinctTime(int index)
	{
		float time = (float)timePositionArray[index];
		while(tempHash.ContainsKey(time))
			time = MathF.BitIncrement(time);
		// Written back so the sorted array and the hash share the same key.
		timePositionArray[index] = time;
		return time;
	}
	
	public static string setTimeFormatforDisplay(float timeInSeconds)
	{
		// Example: 61.5 gives 1 minute, 1 second and 6150 % 100 = 50, shown as "01:01:50".
		displayMinutes = (int)(timeInSeconds / 60);
		displaySeconds = (int)(timeInSeconds % 60);
		displayFractionSeconds = (int)((timeInSeconds * 100) % 100);
		timerText = String.Format("{0:00}:{1:00}:{2:00}", displayMinutes, displaySeconds, displayFractionSeconds);
		return timerText;
	}
	
	
	
}
