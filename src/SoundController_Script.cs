using System;
using UnityEngine;

/// <summary>
/// On the player car: the engine and loop sounds follow EVolume and LVolume, which the pause
/// screen sets.
/// </summary>
[System.Serializable]
public class SoundController_Script : MonoBehaviour
{
	public static float EVolume; 			//Engine sound volume
	public static float LVolume; 			//Loop sound volume
	
	public AudioSource engineSound;
	public AudioSource loopSound;
	
	void Start ()
	{
		//Engine at the effects volume, as on resume
		EVolume = StartUpSoundController_Script.buttonSound.volume;
		LVolume = 0;
	}
	
	void Update ()
	{
		engineSound.volume = EVolume;
		loopSound.volume = LVolume;
	}
}
