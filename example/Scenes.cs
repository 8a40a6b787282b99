/*
 * Keeps one builder for each scene name and runs it when Program asks or when Frame.Run loads a
 * level. Each builder only creates GameObjects and wires the public fields the scripts read, in
 * the way the inspector would; the stub's GameObject constructor registers every new object in the
 * current scene. The race builder links the checkpoints, the player car and its wheels, the
 * camera, the timer and the pause screen. The garage builder makes six inactive cars and two
 * targets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's scene builder: makes the objects each scene holds, as far as the scripts look them
/// up or hold them in public fields, and hands them in as the inspector would.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The keys are the names that scripts pass to Application.LoadLevel and that Program's load
	/// command checks with Has; the four race levels share one builder, and settingsSoundMenu
	/// builds nothing.
	/// </summary>
	static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
	{
		{ "startUpScene", () => new GameObject("StartUpController").AddComponent<StartUpSoundController_Script>() },
		{ "mainMenuScene", () => new GameObject("MainMenuController").AddComponent<MainMenuController_Script>() },
		{ "settingsSoundMenu", () => { } },
		{ "moreGamesScene", () => new GameObject("MoreGamesController").AddComponent<MoreGamesController_Script>() },
		{ "carGarageScene", Garage },
		{ "levelScene", () => new GameObject("LevelController").AddComponent<LevelController_Script>() },
		{ "loadingScene", () => new GameObject("Loading").AddComponent<LoadingScript>() },
		{ "gamePlayScene 1", Race },
		{ "gamePlayScene 2", Race },
		{ "gamePlayScene 3", Race },
		{ "gamePlayScene 4", Race },
	};

	public static bool Has(string name)
	{
		return builders.ContainsKey(name);
	}

	public static void Build(string name)
	{
		// A name with no builder throws KeyNotFoundException.
		builders[name]();
	}

	static float[] Gears()
	{
		// Each call makes a fresh array, so each car's ratios are its own.
		return new float[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.12f, 0.83f };
	}

	static void Garage()
	{
		GarageController_Script garage = new GameObject("GarageController").AddComponent<GarageController_Script>();
		garage.grageCarsArray = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject car = new GameObject("GarageCar" + (i + 1));
			car.AddComponent<Rigidbody>();
			GarageCar_Script script = car.AddComponent<GarageCar_Script>();
			script.FrontLeftWheel = car.AddComponent<WheelCollider>();
			script.FrontRightWheel = car.AddComponent<WheelCollider>();
			script.GearRatio = Gears();
			// Frame.Run and GameObject.Find skip inactive cars until a script activates one.
			car.SetActive(false);
			garage.grageCarsArray[i] = car;
		}
		GameObject target1 = new GameObject("GarageTarget1");
		target1.AddComponent<Collider>();
		target1.AddComponent<GarageTarget1Controller_Script>();
		GameObject target2 = new GameObject("GarageTarget2");
		target2.AddComponent<Collider>();
		target2.AddComponent<GarageTarget2Controller_Script>();
		garage.targetArray = new[] { target1, target2 };
	}

	static void Race()
	{
		Transform[] checkpoints = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			// carsController_Script reads the checkpoint number from the name and checks the tag
			// "checkPoints", so both must stay as they are set here.
			GameObject checkpoint = new GameObject(i.ToString());
			checkpoint.tag = "checkPoints";
			checkpoint.AddComponent<Collider>().isTrigger = true;
			// For i = 2 the checkpoint sits at (10, 0.5, 200), turned 40 degrees about y.
			checkpoint.transform.position = new Vector3(5 * i, 0.5f, 100 * i);
			checkpoint.transform.rotation = Quaternion.Euler(0, 20 * i, 0);
			checkpoints[i] = checkpoint.transform;
		}

		GameObject car = new GameObject("PlayerCar");
		car.transform.position = new Vector3(0, 0.5f, 0);
		car.AddComponent<Rigidbody>();
		PlayerCar_Script player = car.AddComponent<PlayerCar_Script>();
		player.FrontLeftWheel = Wheel("FrontLeftWheel", "FrontLeftTire", -1);
		player.FrontRightWheel = Wheel("FrontRightWheel", "FrontRightTire", 1);
		player.GearRatio = Gears();
		player.checkpointsArray = checkpoints;
		// carNumber stays 0, so this car records player_checkPoint.
		car.AddComponent<carsController_Script>();
		SoundController_Script sound = car.AddComponent<SoundController_Script>();
		// The object holds two AudioSources, so they are set on the fields directly, because
		// GetComponent would find only the first.
		sound.engineSound = car.AddComponent<AudioSource>();
		sound.loopSound = car.AddComponent<AudioSource>();

		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.AddComponent<Camera>();
		// The target is set here because LateUpdate uses it with no null check.
		mainCamera.AddComponent<CameraSmoothFollow_Script>().target = car.transform;
		new GameObject("frontCamera").AddComponent<Camera>();
		new GameObject("Timer").AddComponent<Timer_Script>();
		GameObject ads = new GameObject("Ads");
		ads.AddComponent<AdService>();
		new GameObject("PauseController").AddComponent<PauseController_Script>().adsObj = ads;
	}

	static WheelCollider Wheel(string name, string tireName, float side)
	{
		WheelCollider wheel = new GameObject(name).AddComponent<WheelCollider>();
		// side is -1 for the left wheel and 1 for the right, so the left wheel starts at (-1, 0.5,
		// 1.5); the wheels are separate objects, not children of the car.
		wheel.transform.position = new Vector3(side, 0.5f, 1.5f);
		wheel.radius = 0.4f;
		wheel.suspensionDistance = 0.2f;
		WheelAlignment_Script tire = new GameObject(tireName).AddComponent<WheelAlignment_Script>();
		tire.CorrespondingCollider = wheel;
		// Instantiate copies only the name, so clones are empty objects named SkidMark(Clone); the
		// template is inactive, so GameObject.Find skips it.
		tire.SlipPrefab = new GameObject("SkidMark");
		tire.SlipPrefab.SetActive(false);
		return wheel;
	}
}
