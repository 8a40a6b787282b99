/*
 * Exercises the edges behind play through the same GameTest commands and static fields: where a
 * rule stops applying, how ties and bad input are handled, and how input scales or waits. Each
 * test sets its case with a few commands and then reads scene objects, PlayerPrefs or static
 * results.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that play rests on.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void GearsShiftUpToTheFirstFittingRatioAndStayWhenNoneFits()
	{
		// Both wheels at 1000 rpm give gear 1, and dropping both to 100 keeps gear 1; left at 300
		// with right at 100 is expected to select gear 0.
		StartRace("set FrontLeftWheel rpm 1000", "set FrontRightWheel rpm 1000");
		PlayerCar_Script car = Find<PlayerCar_Script>("PlayerCar");
		Assert.Equal(1, car.CurrentGear);
		Do("set FrontLeftWheel rpm 100", "set FrontRightWheel rpm 100");
		Assert.Equal(1, car.CurrentGear);
		Do("set FrontLeftWheel rpm 300");
		Assert.Equal(0, car.CurrentGear);
	}

	[Fact]
	public void TimerShowsHundredthsAndRanksEqualTimesInListOrder()
	{
		// 75.456 seconds is 1 minute 15, with .456 shown as 45 hundredths, so the fraction is cut,
		// not rounded.
		Assert.Equal("01:15:45", Timer_Script.setTimeFormatforDisplay(75.456f));
		Timer_Script.tempHash.Clear();
		// The four 90s fill indices 0 to 3 and the two 100s take 4 and 5 with the player first, so
		// equal times keep list order; index 5 formats back to 01:40:00.
		Timer_Script.player_Timer = Timer_Script.enemy1_Timer = 100;
		Timer_Script.enemy2_Timer = Timer_Script.enemy3_Timer = Timer_Script.enemy4_Timer = Timer_Script.enemy5_Timer = 90;
		Timer_Script.setPositionsAccordingToTime();
		Assert.Equal("MAZ", Timer_Script.tempHash[Timer_Script.timePositionArray[3]]);
		Assert.Equal("YOU", Timer_Script.tempHash[Timer_Script.timePositionArray[4]]);
		Assert.Equal("RUA", Timer_Script.tempHash[Timer_Script.timePositionArray[5]]);
		Assert.Equal("01:40:00", Timer_Script.setTimeFormatforDisplay((float)Timer_Script.timePositionArray[5]));
	}

	[Fact]
	public void CheckpointsSortByTheNumberInTheirName()
	{
		// Names are compared as numbers, so "10" follows "2"; a name that is not a number throws
		// FormatException.
		GameObject[] sorted = SortingGO_Script.SortArray(new[] { new GameObject("10"), new GameObject("2"), new GameObject("0") });
		Assert.Equal(new[] { "0", "2", "10" }, Array.ConvertAll(sorted, go => go.name));
		Assert.Throws<FormatException>(() => SortingGO_Script.SortArray(new[] { new GameObject("1"), new GameObject("finish") }));
	}

	[Fact]
	public void VolumeStepsStopPastTheirSoftCaps()
	{
		// From 0.24, two increases end at 0.265, so only one step of 0.025 applies; effects at 0.9
		// do not rise and are not saved.
		PlayerPrefs.SetFloat("soundVolume", 0.24f);
		StartGame("send StartUpController soundVolumeInc", "send StartUpController soundVolumeInc", "send StartUpController FXVolumeInc");
		Assert.Equal(0.265, Find<StartUpSoundController_Script>("StartUpController").bgMusic.volume, 3);
		Assert.Equal(0.9f, StartUpSoundController_Script.buttonSound.volume);
		Assert.False(PlayerPrefs.HasKey("FXVolume"));
	}

	[Fact]
	public void ButtonsAnswerAtTheirScaledPlaceOnALargerScreen()
	{
		// On a 2048 by 1536 screen the button answers at twice its coordinates, so 280 300 misses
		// and 560 600 opens the garage.
		Screen.width = 2048;
		Screen.height = 1536;
		StartGame("click 280 300");
		Assert.Null(Find("GarageController"));
		Do("click 560 600");
		Assert.NotNull(Find("GarageController"));
	}

	[Fact]
	public void GaragePreviousHidesTheLaterCarAndBackLeaves()
	{
		PlayerPrefs.SetInt("SelectedPlayerCar", 2);
		// From car 2, the previous button at 60 390 is expected to show car 1 and save it once
		// GarageTarget2 is reached.
		StartGame("load carGarageScene", "collide GarageTarget1", "click 60 390", "collide GarageTarget2");
		Assert.True(Find("GarageCar1").activeSelf);
		Assert.False(Find("GarageCar2").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedPlayerCar"));
		Do("click 80 700");
		Assert.NotNull(Find("MainMenuController"));
	}

	[Fact]
	public void RaceControlsWaitForTheStartButResetMovesTheCarAnyway()
	{
		// Before the countdown ends, holding accelerate leaves speedFactor at 0, but reset still
		// moves the car to checkpoint 2 at yaw 0.
		StartRace("hold 950 650", "frames 1", "trigger PlayerCar 2", "click 630 720");
		PlayerCar_Script car = Find<PlayerCar_Script>("PlayerCar");
		Assert.Equal(0, car.speedFactor);
		Near(Find("2").transform.position, car.transform.position);
		Assert.Equal(0, car.transform.eulerAngles.y, 2);
		// After 160 frames the control at 300 720 sets speedFactor to -1, and the one at 100 650
		// raises drag to 4.
		Do("frames 160", "hold 300 720", "frames 1");
		Assert.Equal(-1, car.speedFactor);
		Do("hold 100 650", "frames 1");
		Assert.Equal(4, car.rigidbody.drag);
	}

	[Fact]
	public void UnlockedLevelOpensAndBackReturnsToTheGarage()
	{
		// With Level4Unlocked set, the click at 700 500 saves 4 as LevelNumer.
		PlayerPrefs.SetInt("Level4Unlocked", 1);
		StartGame("load levelScene", "click 170 660");
		Assert.NotNull(Find("GarageController"));
		Do("load levelScene", "click 700 500");
		Assert.Equal(4, PlayerPrefs.GetInt("LevelNumer"));
	}
}
