/*
 * Keeps menu and gameplay music plus a button sound alive across scenes. Start adds two
 * AudioSources to its object, restores their volumes from PlayerPrefs, marks the object persistent
 * and loads the main menu. Other code switches the music clip and steps volumes through its
 * methods, each of which saves the new volume.
 */
using System;
using UnityEngine;

[Serializable]
public class StartUpSoundController_Script : MonoBehaviour
{
	public AudioClip bgMusic_MenuClip;
	public AudioClip bgMusic_GamePlayClip;
	public AudioClip buttonSound_Clip;
	public AudioSource bgMusic;
	/// <summary>
	/// Static, so other classes can reach it without a reference to this component.
	/// </summary>
	public static AudioSource buttonSound;
	public virtual void Start()
	{
		bgMusic = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
		bgMusic.loop = true;
		bgMusic.clip = bgMusic_MenuClip;
		bgMusic.volume = 0.01f;
		bgMusic.Play();
		buttonSound = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
		buttonSound.clip = buttonSound_Clip;
		buttonSound.volume = 0.9f;
		// Without this, loading the menu scene would destroy this object and both sources.
		DontDestroyOnLoad(this.gameObject);
		if (PlayerPrefs.HasKey("soundVolume"))
		{
			bgMusic.volume = PlayerPrefs.GetFloat("soundVolume");
		}
		else
		{
			bgMusic.volume = 0.01f;
		}
		if (PlayerPrefs.HasKey("FXVolume"))
		{
			buttonSound.volume = PlayerPrefs.GetFloat("FXVolume");
		}
		else
		{
			buttonSound.volume = 0.9f;
		}
		loadMainMenu();
	}
	
	public virtual void loadMainMenu()
	{
		Application.LoadLevel("mainMenuScene");
	}
	
	public virtual void setGamePlayBGMusic()
	{
		bgMusic.Stop();
		bgMusic.clip = bgMusic_GamePlayClip;
		bgMusic.Play();
	}
	
	public virtual void setMenuBGMusic()
	{
		bgMusic.Stop();
		bgMusic.clip = bgMusic_MenuClip;
		bgMusic.Play();
	}
	
	public virtual void soundVolumeInc()
	{
		// Checked before the step, so the top can pass 0.25: from 0.01, ten steps reach 0.235, and
		// one more gives 0.26.
		if (bgMusic.volume < 0.25f)
		{
			bgMusic.volume = bgMusic.volume + 0.025f;
			PlayerPrefs.SetFloat("soundVolume", bgMusic.volume);
		}
	}
	
	public virtual void soundVolumeDec()
	{
		if (bgMusic.volume > 0)
		{
			bgMusic.volume = bgMusic.volume - 0.025f;
			PlayerPrefs.SetFloat("soundVolume", bgMusic.volume);
		}
	}
	
	public virtual void FXVolumeInc()
	{
		// The default 0.9 is already at or above 0.5, so increases do nothing until the volume is
		// lowered below 0.5.
		if (buttonSound.volume < 0.5f)
		{
			buttonSound.volume = buttonSound.volume + 0.05f;
			PlayerPrefs.SetFloat("FXVolume", buttonSound.volume);
		}
	}
	
	public virtual void FXVolumeDec()
	{
		if (buttonSound.volume > 0)
		{
			buttonSound.volume = buttonSound.volume - 0.05f;
			PlayerPrefs.SetFloat("FXVolume", buttonSound.volume);
		}
	}
	
	public virtual void playButtonSound()
	{
		buttonSound.PlayOneShot(buttonSound_Clip);
	}
	
}
