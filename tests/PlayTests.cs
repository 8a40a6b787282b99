/*
 * Drives the game through GameTest's scripted commands (clicks at screen coordinates, frame steps,
 * scene loads, collisions and triggers), then checks scene objects, saved PlayerPrefs, the Printed
 * log and the Drawn GUI text. Most tests begin with StartGame or StartRace and continue with Do,
 * so each command list runs in order against the same running scene. Static fields on Timer_Script
 * and carsController_Script are read directly, and some tests set them with no scene started at
 * all.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, from start-up to the race.
/// </summary>
public class PlayTests : GameTest
{
	[Fact]
	public void StartUpAppliesSavedVolumesAndLoadsTheMainMenu()
	{
		// Both keys are written before StartGame, so they are in place when start-up reads them;
		// music is expected at 0.2 and the static buttonSound at 0.3.
		PlayerPrefs.SetFloat("soundVolume", 0.2f);
		PlayerPrefs.SetFloat("FXVolume", 0.3f);
		StartGame("frames 1");
		Assert.Equal(0.2f, Find<StartUpSoundController_Script>("StartUpController").bgMusic.volume);
		Assert.Equal(0.3f, StartUpSoundController_Script.buttonSound.volume);
		Assert.NotNull(Find("MainMenuController"));
	}

	[Fact]
	public void VolumeChangesAreSavedAndAppliedAtTheNextStart()
	{
		// One music increase and one effects decrease; the effects value is expected in
		// PlayerPrefs at once as 0.85.
		StartGame("send StartUpController soundVolumeInc", "send StartUpController FXVolumeDec");
		Assert.Equal(0.85, PlayerPrefs.GetFloat("FXVolume"), 3);
		// The first controller is destroyed so the next StartGame's controller must read the music
		// volume, 0.035, back from PlayerPrefs.
		UnityEngine.Object.Destroy(Find("StartUpController"));
		StartGame();
		Assert.Equal(0.035, Find<StartUpSoundController_Script>("StartUpController").bgMusic.volume, 3);
	}

	[Fact]
	public void RaceMusicPlaysUntilThePauseScreensMainMenu()
	{
		StartRace();
		StartUpSoundController_Script sound = Find<StartUpSoundController_Script>("StartUpController");
		Assert.Equal("bgMusic_GamePlayClip", sound.bgMusic.clip.name);
		// Pauses, then picks the pause screen's main menu item; one frame lets the menu scene load
		// and the music clip switch to the menu one.
		Do("click 960 310", "click 530 520", "frames 1");
		Assert.NotNull(Find("MainMenuController"));
		Assert.Equal("bgMusic_MenuClip", sound.bgMusic.clip.name);
	}

	[Fact]
	public void MainMenuButtonsOpenTheirScreensWithTheButtonSound()
	{
		// Two main menu clicks: the first is expected to log an open-URL line, the second a
		// settings scene load.
		StartGame("click 280 450", "click 280 600");
		Assert.Contains("Open URL https://play.google.com/store/apps/developer", Printed);
		Assert.Contains("Loaded level settingsSoundMenu", Printed);
		Do("load mainMenuScene", "click 280 300");
		Assert.NotNull(Find("GarageController"));
		Do("load mainMenuScene", "key Escape");
		Assert.True(Application.quit);
		// Splitting on the log line yields one more piece than there are matches, so this expects
		// exactly three button sounds.
		Assert.Equal(3, Printed.Split("Play once buttonSound_Clip").Length - 1);
	}

	[Fact]
	public void MoreGamesBackReturnsToTheMainMenu()
	{
		StartGame("load moreGamesScene", "click 150 700");
		Assert.NotNull(Find("MainMenuController"));
	}

	[Fact]
	public void GarageSwapsCarsOnlyAtTheTargetsAndRaceOpensLevelSelect()
	{
		// With car 5 saved, one press of the button at 950 390 still shows car 5; the swap to car
		// 6 only completes at GarageTarget2.
		PlayerPrefs.SetInt("SelectedPlayerCar", 5);
		StartGame("load carGarageScene", "click 950 390");
		Assert.True(Find("GarageCar5").activeSelf);
		Assert.False(Find("GarageCar6").activeSelf);
		Do("collide GarageTarget1", "click 950 390", "collide GarageTarget2");
		Assert.True(Find("GarageCar6").activeSelf);
		Assert.False(Find("GarageCar5").activeSelf);
		// The hidden car is expected at a fixed spot, not where it drove to.
		Near(new Vector3(-29.47121f, -11.43495f, -79.96838f), Find("GarageCar5").transform.position);
		Assert.Equal(6, PlayerPrefs.GetInt("SelectedPlayerCar"));
		Do("click 940 700");
		Assert.NotNull(Find("LevelController"));
		// Back from level select returns to the garage, which shows the newly saved car 6.
		Do("click 170 660", "frames 1");
		Assert.True(Find("GarageCar6").activeSelf);
		Assert.DoesNotContain("Exception", Printed);
	}

	[Fact]
	public void GarageCarDrivesInGearAndFreezesAtTheFirstTarget()
	{
		// rpm 2000 is expected to put the car in gear 3; the torque check is 600 / 1.41 * 2.5,
		// about 1063.83.
		StartGame("load carGarageScene", "frames 2", "set GarageCar1 rpm 2000");
		GarageCar_Script car = Find<GarageCar_Script>("GarageCar1");
		Assert.Equal(3, car.CurrentGear);
		Assert.Equal(600 / 1.41 * 2.5, car.FrontLeftWheel.motorTorque, 2);
		// Reaching the first target freezes the rigidbody and cuts torque to 0; the next-car
		// button then releases the constraints.
		Do("collide GarageTarget1", "frames 1");
		Assert.Equal(RigidbodyConstraints.FreezeAll, car.rigidbody.constraints);
		Assert.Equal(0, car.FrontLeftWheel.motorTorque);
		Do("click 950 390", "frames 1");
		Assert.Equal(RigidbodyConstraints.None, car.rigidbody.constraints);
	}

	[Fact]
	public void LevelSelectShowsALockedLevelsPopupAndOpensLevelOne()
	{
		// Clicking a locked level draws the unlock popup; the click at 829 299 closes it.
		StartGame("load levelScene", "click 700 240");
		Assert.Contains("Cross Finish Line atleast 3rd in Level 1", Drawn);
		Do("click 829 299", "frames 1");
		Assert.DoesNotContain("To Unlock", Drawn);
		// Level one is saved under the key LevelNumer, and the Loading object appears.
		Do("click 300 240");
		Assert.Equal(1, PlayerPrefs.GetInt("LevelNumer"));
		Assert.NotNull(Find("Loading"));
	}

	[Fact]
	public void LoadingOpensTheSavedLevel()
	{
		PlayerPrefs.SetInt("LevelNumer", 3);
		// Loading reads LevelNumer, so the log names level 3.
		StartGame("load loadingScene", "frames 1");
		Assert.Contains("Loaded level gamePlayScene 3", Printed);
	}

	[Fact]
	public void RaceCountsDownThenDrivesWithTheControls()
	{
		// After 100 frames the countdown label shows 01, and 50 frames later GO.
		StartRace("frames 100");
		Assert.Contains("Label 01 ", Drawn);
		Do("frames 50");
		Assert.Contains("Label GO ", Drawn);
		// Accelerate is held, steering set fully left and velocity forced to 10 along z; expected
		// are torque 600 / 4.31, about 139.21, steer angle -10 and a speedometer reading of 12.
		Do("hold 950 650", "frames 10", "axis Horizontal -1", "set PlayerCar velocity 0,0,10");
		// The label is built from the same static timer and formatter, so it matches whatever time
		// has passed.
		Assert.Contains("Label " + Timer_Script.setTimeFormatforDisplay(Timer_Script.timer) + " ", Drawn);
		PlayerCar_Script car = Find<PlayerCar_Script>("PlayerCar");
		Assert.Equal(600 / 4.31, car.FrontLeftWheel.motorTorque, 2);
		Assert.Equal(-10, car.FrontRightWheel.steerAngle);
		Assert.Equal(12, car.speedoMeter);
		// Entering checkpoint 2 and then pressing reset puts the car on that checkpoint, expected
		// at yaw 40.
		Do("trigger PlayerCar 2", "click 630 720");
		Near(Find("2").transform.position, car.transform.position);
		Assert.Equal(40, car.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void EachCarRecordsTheLastCheckpointItPassed()
	{
		StartRace("trigger PlayerCar 3");
		// An enemy car with carNumber 4 is built by hand so its checkpoint trigger lands in
		// enemy4_checkPoint.
		new GameObject("Enemy4").AddComponent<carsController_Script>().carNumber = 4;
		// FrontLeftWheel is not a checkpoint name, so the player's checkpoint is expected to stay
		// at 3.
		Do("trigger Enemy4 2", "trigger PlayerCar FrontLeftWheel");
		Assert.Equal(3, carsController_Script.player_checkPoint);
		Assert.Equal(2, carsController_Script.enemy4_checkPoint);
	}

	[Fact]
	public void ChaseCameraFollowsAtTheCameraButtonsDistanceAndHeight()
	{
		// After 300 frames the camera should have settled 16 behind and 6 above the car.
		StartRace("frames 300");
		Transform car = Find("PlayerCar").transform;
		Transform view = Find("Main Camera").transform;
		Near(car.position - car.forward * 16 + Vector3.up * 6, view.position);
		// Scaling the camera-to-car vector by one over its length gives a unit vector that must
		// match the camera's forward, so the camera faces the car.
		Near((car.position - view.position) * (1 / Vector3.Distance(car.position, view.position)), view.forward);
		// The camera button cycles: the first press moves to 30 back and 8 up, the second switches
		// to frontCamera, and the third returns to Main Camera with distance reset to 16.
		Do("click 60 250", "frames 300");
		Near(car.position - car.forward * 30 + Vector3.up * 8, view.position);
		Do("click 60 250");
		Assert.True(Find<Camera>("frontCamera").enabled);
		Assert.False(Find<Camera>("Main Camera").enabled);
		Do("click 60 250");
		Assert.True(Find<Camera>("Main Camera").enabled);
		Assert.Equal(16, CameraSmoothFollow_Script.distance);
	}

	[Fact]
	public void PauseStopsTimeShowsAnAdAndResumesOrRestarts()
	{
		PlayerPrefs.SetInt("LevelNumer", 2);
		// Pauses 160 frames in; ten more frames must leave the timer unchanged, and an ad object
		// must exist.
		StartRace("frames 160", "click 960 310", "frames 1");
		float timer = Timer_Script.timer;
		Do("frames 10");
		Assert.Equal(timer, Timer_Script.timer);
		Assert.NotNull(Find("LeadBoltAd"));
		// Resume lets the timer run again and removes the ad; pause then restart clears paused
		// before the reload frame, which loads the saved level 2.
		Do("click 530 290", "frames 1");
		Assert.True(Timer_Script.timer > timer);
		Assert.Null(Find("LeadBoltAd"));
		Do("click 960 310", "click 530 410");
		Assert.False(PauseController_Script.paused);
		Do("frames 1");
		Assert.Contains("Loaded level gamePlayScene 2", Printed);
	}

	[Fact]
	public void CarSoundsMuteWhilePausedAndComeBackOnResume()
	{
		// Pausing mutes the engine; resume restores it to 0.9 while loopSound stays at 0.
		StartRace("click 960 310", "frames 1");
		SoundController_Script sound = Find<SoundController_Script>("PlayerCar");
		Assert.Equal(0, sound.engineSound.volume);
		Do("click 530 290", "frames 1");
		Assert.Equal(0.9f, sound.engineSound.volume);
		Assert.Equal(0, sound.loopSound.volume);
	}

	[Fact]
	public void WheelsSitOnTheGroundTurnSpinAndLeaveSkidMarks()
	{
		// Steering right with wheel rpm 10 should place the tire at a fixed spot with a 10 degree
		// steer about y.
		StartRace("axis Horizontal 1", "set FrontLeftWheel rpm 10", "frames 1");
		Transform tire = Find("FrontLeftTire").transform;
		Near(new Vector3(-1, 0.4f, 1.5f), tire.position);
		Near(new Vector3(1.2f, 10, 0), tire.eulerAngles);
		Assert.Null(Find("SkidMark(Clone)"));
		// Lifting the wheel moves the tire with it, and a sideways slip of 3 spawns a skid mark
		// that was absent before.
		Do("set FrontLeftWheel position 0,2,0", "set FrontLeftWheel sidewaysSlip 3");
		Near(new Vector3(0, 1.8f, 0), tire.position);
		Assert.NotNull(Find("SkidMark(Clone)"));
	}

	[Fact]
	public void RacePositionsRankTheEnemiesTimesFromTheirCheckpoints()
	{
		// Static race state is set with no scene; enemy timers start at 0, so
		// assignTimersToEachCar must fill them from the checkpoints, giving 154 for enemy1 at
		// checkpoint 1000.
		Timer_Script.player_Timer = 90;
		Timer_Script.enemy1_Timer = Timer_Script.enemy2_Timer = Timer_Script.enemy3_Timer = Timer_Script.enemy4_Timer = Timer_Script.enemy5_Timer = 0;
		carsController_Script.enemy1_checkPoint = 1000;
		carsController_Script.enemy2_checkPoint = 1010;
		carsController_Script.enemy3_checkPoint = 1020;
		carsController_Script.enemy4_checkPoint = 1030;
		carsController_Script.enemy5_checkPoint = 1070;
		Timer_Script.assignTimersToEachCar();
		Assert.Equal(154, Timer_Script.enemy1_Timer);
		Timer_Script.tempHash.Clear();
		// timePositionArray holds times in ascending order and tempHash maps each back to a name;
		// the player's 90 is expected second.
		Timer_Script.setPositionsAccordingToTime();
		Assert.Equal("MAZ", Timer_Script.tempHash[Timer_Script.timePositionArray[0]]);
		Assert.Equal("YOU", Timer_Script.tempHash[Timer_Script.timePositionArray[1]]);
		Assert.Equal("RUA", Timer_Script.tempHash[Timer_Script.timePositionArray[5]]);
	}

	[Fact]
	public void WaypointsHandOnTheTargetWithinSixUnits()
	{
		// Waypoint A sits at the origin with B 20 units ahead, turned 90 degrees.
		WayPoint first = new GameObject("A").AddComponent<WayPoint>();
		first.next = new GameObject("B").AddComponent<WayPoint>();
		first.next.transform.position = new Vector3(0, 0, 20);
		first.next.transform.rotation = Quaternion.Euler(0, 90, 0);
		// A point 5 units from A is within six, so the target is B's position; at 7 units the
		// target stays at A.
		Near(first.next.transform.position, first.CalculateTargetPosition(new Vector3(0, 0, 5)));
		Near(first.transform.position, first.CalculateTargetPosition(new Vector3(0, 0, 7)));
		// CalculateTargetRotation gives A's own rotation and CalculateTargetRotation2 gives the
		// next one; WayPoint2's CalculateTargetRotation gives its next waypoint's rotation.
		Assert.Equal(first.transform.rotation, first.CalculateTargetRotation(Vector3.zero));
		Assert.Equal(first.next.transform.rotation, first.CalculateTargetRotation2(Vector3.zero));
		WayPoint2 other = new GameObject("C").AddComponent<WayPoint2>();
		other.next = new GameObject("D").AddComponent<WayPoint2>();
		other.next.transform.rotation = Quaternion.Euler(0, 90, 0);
		Assert.Equal(other.next.transform.rotation, other.CalculateTargetRotation(Vector3.zero));
	}
}
