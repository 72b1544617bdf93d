/*
 * Plays the game through Host.Start and Host.Command and reads the results from engine state, the
 * scripts' static fields, PlayerPrefs and the console output. Play resets the saved settings and
 * two script statics and boots a fresh run. More then feeds further lines into the same run.
 * Clicks are given in GUI pixels with y from the top, and touches in screen pixels with y from the
 * bottom, on the 800 by 480 screen.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts keep static state across scenes, as under the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the host's scenes and commands, as a player at the host would.</summary>
public class GameTests
{
	/// <summary>
	/// Play never clears this writer, so Printed counts over every Play call in one test.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>A fresh run of an edition with nothing saved, sound on and level 1 current.</summary>
	void Play(bool free, params string[] lines)
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Menu.soundState = true;
		GameControl.currentLevel = 1;
		// Boots the menu scene and runs one frame of it.
		Host.Start(free);
		More(lines);
	}

	static void More(params string[] lines)
	{
		foreach (string line in lines)
			Host.Command(line);
	}

	/// <summary>
	/// Counts only whole lines that match exactly.
	/// </summary>
	int Printed(string line) { return Regex.Matches(output.ToString(), "^" + Regex.Escape(line) + "$", RegexOptions.Multiline).Count; }
	/// <summary>
	/// Looks at the last frame's GUI pass and returns the first button or texture whose text or
	/// texture name matches, or null if none does.
	/// </summary>
	static Engine.Drawn Drawn(string label) { return Engine.gui.Find(d => d.text == label || d.texture == label); }
	static WheelCollider Wheel(string name) { return GameObject.Find(name).GetComponent<WheelCollider>(); }
	static float Brake() { return Wheel("rWC1").brakeTorque; }

	/// <summary>
	/// All four wheels must carry the exact same torque.
	/// </summary>
	static void Torque(float expected)
	{
		foreach (string name in new[] { "fWC1", "fWC2", "rWC1", "rWC2" })
			Assert.Equal(expected, Wheel(name).motorTorque);
	}

	[Fact]
	public void MenuOpensTheListFreeModeTheStoreAndTurnsSoundOff()
	{
		Play(false, "click 600 160");
		Assert.Equal(1, Engine.level);
		// Scene 32 is Level31 in Host.Start's numbering.
		Play(false, "click 600 200", "show");
		Assert.Equal(32, Engine.level);
		Assert.NotNull(Drawn("250000000"));
		// The sound setting made on the menu carries into the level loaded next, where both audio
		// sources are silent.
		Play(false, "click 600 250", "click 600 300", "show");
		Assert.Equal(1, Printed("open URL market://details?id=com.jalnolor.tractorparking"));
		Assert.NotNull(Drawn("Sound:Off"));
		More("load 2", "show");
		Assert.Equal(0, GameObject.Find("Car").GetComponent<AudioSource>().volume);
		Assert.Equal(0, GameObject.Find("CrashSound").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void MenuQuitsOnItsButtonAndOnEscape()
	{
		Play(false, "click 600 350");
		Assert.True(Engine.quit);
		// The second Play calls Boot again, which clears the quit flag left over from the first
		// one.
		Play(false, "key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelListOpensLevelOneOnlyAndGoesHome()
	{
		// Clicking the second level's button leaves the list open.
		Play(false, "click 600 160", "click 140 130", "show");
		Assert.Equal(1, Engine.level);
		Assert.Equal("textureOpen", Drawn("1").texture);
		Assert.Equal(29, Engine.gui.FindAll(d => d.texture == "textureLocked").Count);
		More("click 70 130");
		Assert.Equal(2, Engine.level);
		// Escape in a level goes back to the list, and a click at 70, 60 there goes back to the
		// menu.
		More("key Escape", "click 70 60");
		Assert.Equal(0, Engine.level);
		More("click 600 160", "key Escape");
		Assert.Equal(0, Engine.level);
	}

	[Fact]
	public void ParkingOnTheBayWinsStarsUnlocksTheNextLevelAndNextOpensItButNotPastFreeMode()
	{
		Play(false, "click 600 160", "click 70 130", "show");
		Assert.NotNull(Drawn("50"));
		// "wait 4.1" is 205 frames, past the three whole seconds a win needs.
		More("move 0 0 10", "wait 4.1", "show");
		Assert.NotNull(Drawn("46"));
		Assert.NotNull(Drawn("textureStar3"));
		Assert.Equal(3, PlayerPrefs.GetInt("1d"));
		// The paid edition shows an ad here too, and the Advertisement stub prints that line.
		Assert.Equal(1, Printed("ad shown"));
		More("click 520 280");
		Assert.Equal(3, Engine.level);
		Assert.Equal(2, GameControl.currentLevel);
		More("key Escape", "show");
		Assert.Equal("texture3Star", Drawn("1").texture);
		Assert.Equal("textureOpen", Drawn("2").texture);
		// Next from scene 32 stays on that scene and leaves the current level at 31.
		More("load 0", "click 600 200", "move 0 0 10", "wait 4.1", "click 520 280");
		Assert.Equal(32, Engine.level);
		Assert.Equal(31, GameControl.currentLevel);
	}

	[Fact]
	public void RunningOutOfTimeEndsWithTryAgainThatParkingAfterwardsCannotTurn()
	{
		Play(false);
		// The value is stored before the level loads, so the level reads it when it is built.
		// Waiting 5.5 s leaves the round running, and one second more ends it.
		PlayerPrefs.SetInt("1", 5);
		More("load 2", "wait 5.5", "show");
		Assert.False(GameControl.EndGameState);
		More("wait 1", "show");
		Assert.NotNull(Drawn("try again"));
		Assert.NotNull(Drawn("0"));
		Assert.False(GameControl.IsComplete);
		// Parking after the loss changes neither the result nor the next level's saved value.
		More("move 0 0 10", "wait 0.1", "show");
		Assert.NotNull(Drawn("try again"));
		Assert.False(GameControl.IsComplete);
		Assert.Equal(0, PlayerPrefs.GetInt("2d"));
	}

	[Fact]
	public void BarrierEndsTheRoundAndTheEndButtonsWorkButNextWaitsForAWin()
	{
		// The object is named "Barriar", spelled as Host.Build spells it.
		Play(false, "load 2", "show", "hit Barriar", "show");
		Assert.NotNull(Drawn("try again"));
		Assert.True(GameObject.Find("CrashSound").GetComponent<AudioSource>().isPlaying);
		// After a loss, the button at 520 leaves both the scene and the current level unchanged.
		// The button at 440 restarts the level, 360 opens the list and 280 opens the menu.
		More("click 520 280");
		Assert.Equal(2, Engine.level);
		Assert.Equal(1, GameControl.currentLevel);
		More("click 440 280", "show");
		Assert.Equal(2, Engine.level);
		Assert.False(GameControl.EndGameState);
		More("hit E", "click 360 280");
		Assert.Equal(1, Engine.level);
		More("load 2", "show", "hit E", "click 280 280");
		Assert.Equal(0, Engine.level);
		More("load 2", "key Escape");
		Assert.Equal(1, Engine.level);
	}

	// Level limit 12: 3 stars with 8 or more seconds left, 2 with 4 to 7, 1 with less.
	[Theory]
	[InlineData(0, 4, 3, 3, 0, 4)]
	[InlineData(0, 6, 2, 2, 0, 4)]
	[InlineData(0, 10, 1, 1, 0, 4)]
	[InlineData(2, 10, 1, 2, 0, 4)]
	[InlineData(3, 10, 1, 3, 2, 2)]
	[InlineData(3, 6, 2, 3, 1, 1)]
	public void StarsFollowTheTimeLeftAndNeverLowerAnEarlierResult(int before, float wait, int shown, int saved, int nextBefore, int nextAfter)
	{
		Play(false);
		PlayerPrefs.SetInt("1", 12);
		PlayerPrefs.SetInt("1d", before);
		PlayerPrefs.SetInt("2d", nextBefore);
		// The stored stars become the higher of before and shown. The next level's 0 becomes 4,
		// but its 2 or 1 is kept.
		More("load 2", "wait " + wait, "move 0 0 10", "wait 0.1", "show");
		// Exactly one star texture is drawn.
		Assert.Equal("textureStar" + shown, Assert.Single(Engine.gui.FindAll(d => d.texture?.StartsWith("textureStar") == true)).texture);
		Assert.Equal(saved, PlayerPrefs.GetInt("1d"));
		Assert.Equal(nextAfter, PlayerPrefs.GetInt("2d"));
	}

	// Within 0.8 on x and z, slower than 1, and more than 3 whole seconds gone.
	[Theory]
	[InlineData(0.79, 10.79, 0.9, 4.1, true)]
	[InlineData(0.81, 10, 0, 4.1, false)]
	[InlineData(0, 10.81, 0, 4.1, false)]
	[InlineData(0, 10, 1, 4.1, false)]
	[InlineData(0, 10, 0, 3.9, false)]
	public void AWinNeedsTheCarOnTheBayNearlyStoppedAfterThreeSeconds(float x, float z, float speed, float wait, bool won)
	{
		// (0.79, 10.79) is within 0.8 of the bay at (0, 0, 10) and (0.81, 10) is not. A speed of 1
		// is not slower than 1. "wait 3.9" is only 195 frames.
		Play(false, "load 2", "move " + x + " 0 " + z, "speed " + speed, "wait " + wait);
		Assert.Equal(won, GameControl.IsComplete);
	}

	[Fact]
	public void PaidCarDrivesOnTheAxesBrakesOnTouchAndCrashes()
	{
		// The paid car reads the axes. In this test, Vertical 1 gives 20 of torque and Horizontal
		// 1 gives 45 of steering.
		Play(false, "load 2", "axis Vertical 1", "axis Horizontal 1");
		Torque(20);
		Assert.Equal(45, Wheel("fWC2").steerAngle);
		More("touch 1 750 250");
		Torque(-20);
		More("axis Vertical 0", "touch 2 650 40");
		Assert.Equal(100, Brake());
		Assert.Equal(8, GameObject.Find("ArkaLamba2").GetComponent<Light>().intensity);
		More("lift 2", "show");
		Assert.Equal(35, Brake());
		Assert.Equal(0, GameObject.Find("ArkaLamba1").GetComponent<Light>().intensity);
		// Host's speed command sets about 191 rpm on each wheel collider and a velocity of 10
		// along the car's forward.
		More("speed 10");
		Assert.Equal(15.28f, GameObject.Find("rW1").transform.eulerAngles.x, 2);
		Assert.Equal(0.87f, GameObject.Find("Car").GetComponent<AudioSource>().pitch, 2);
		Assert.Equal(-300, GameObject.Find("Car").GetComponent<Rigidbody>().force.y, 2);
		More("hit E");
		Assert.True(GameControl.EndGameState);
		Assert.Equal(60, Brake());
	}

	[Theory]
	[InlineData(true, 30)]
	[InlineData(false, 20)]
	public void EitherCarTakesTouchGasAndSteersWithTheOnScreenWheel(bool free, float torque)
	{
		// The free car's gas gives 30 of torque and the paid car's gives 20.
		Play(free, "load 2", "touch 1 750 100");
		Torque(torque);
		More("touch 2 121 200", "drag 2 200 120", "show");
		// A steering angle of 7.4 to 7.5 means a wheel angle of about -89 to -90, the same as in
		// the wheel test below.
		Assert.Equal(-SteeringWheelControl.wheelAngle / 12, Wheel("fWC1").steerAngle);
		Assert.InRange(Wheel("fWC1").steerAngle, 7.4f, 7.5f);
		Torque(torque);
	}

	[Fact]
	public void PedalsClearOffThePadsBrakeAsAColumnAndShiftOnlyOnANewTouch()
	{
		// Dragging off the pads leaves no torque and only the 35 brake. A drag to 650, 400 brakes
		// fully.
		Play(true, "load 2", "touch 1 750 100", "drag 1 400 300");
		Torque(0);
		Assert.Equal(35, Brake());
		More("drag 1 650 400");
		Assert.Equal(100, Brake());
		// The reverse of -30 comes only after the new touch by finger 2.
		More("touch 2 750 250", "wait 0.1", "lift 2", "drag 1 750 100");
		Torque(-30);
	}

	[Fact]
	public void WheelTurnsWhileHeldAndSnapsBackToZeroWhenLetGo()
	{
		Play(false, "load 2", "touch 1 121 200", "drag 1 200 120", "show");
		Assert.InRange(SteeringWheelControl.wheelAngle, -89.5f, -89f);
		Assert.Equal(-SteeringWheelControl.wheelAngle, Drawn("wheelTexture").rotation, 2);
		// 0.2 s is 10 frames, which is not yet enough to get back to 0. A further 0.4 s is.
		More("lift 1", "wait 0.2");
		Assert.InRange(SteeringWheelControl.wheelAngle, -89f, -1f);
		More("wait 0.4");
		Assert.Equal(0, SteeringWheelControl.wheelAngle);
	}

	[Fact]
	public void WheelIgnoresTouchesOffItAndNearItsCentreAndStopsAt500()
	{
		Play(false, "load 2", "touch 2 400 300", "drag 2 500 300", "touch 1 121 200", "drag 1 130 120");
		Assert.Equal(0, SteeringWheelControl.wheelAngle);
		// These drags take the finger round the wheel's centre twice, and the total stops at -500.
		More("drag 1 200 120", "drag 1 121 40", "drag 1 40 120", "drag 1 119 200", "drag 1 200 120", "drag 1 121 40", "drag 1 40 120");
		Assert.Equal(-500, SteeringWheelControl.wheelAngle);
	}

	[Fact]
	public void CameraSettlesBehindTheCarAndItsButtonSwapsToTheFrontView()
	{
		// Yaw 90 turns the camera's starting offset (0, 3.6, -6.57) to an x of -6.57. The front
		// view mirrors it to +6.57.
		Play(false, "load 2", "rotate 0 90 0", "wait 3");
		Transform camera = GameObject.Find("Camera").transform;
		Assert.InRange(camera.eulerAngles.y, 89.9f, 90.1f);
		Assert.Equal(-6.57f, camera.position.x, 2);
		More("click 40 40", "wait 1");
		Assert.Equal(6.57f, camera.position.x, 2);
		More("click 40 40", "wait 3");
		Assert.Equal(-6.57f, camera.position.x, 2);
	}

	[Theory]
	[InlineData(20, 0, 14.9, 0)]
	[InlineData(-20, 0, 345.1, 0)]
	[InlineData(0, 20, 0, 14.9)]
	[InlineData(0, -20, 0, 345.1)]
	[InlineData(14, -14, 14, 346)]
	public void RollLimitCutsPitchAndRollBackPast15Degrees(float x, float z, float expectedX, float expectedZ)
	{
		// 20 is read back as 14.9, and -20 as 345.1, that is -14.9 in the 0 to 360 range. 14 is
		// inside the limit and stays as it is.
		Play(false, "load 2", "rotate " + x + " 0 " + z);
		Vector3 angles = GameObject.Find("Car").transform.eulerAngles;
		Assert.Equal(expectedX, angles.x, 2);
		Assert.Equal(expectedZ, angles.z, 2);
	}

	[Fact]
	public void CarTakesItsColourEveryFrame()
	{
		// Host gives CarColor red. Changing the field shows from the next frame on.
		Play(false, "load 2", "show");
		Assert.Equal(1, GameObject.Find("Car").GetComponent<Renderer>().materials[0].color.r);
		GameObject.Find("Car").GetComponent<CarColor>().carColor = new Color(0, 0, 1, 1);
		More("show");
		Assert.Equal(0, GameObject.Find("Car").GetComponent<Renderer>().materials[0].color.r);
		Assert.Equal(1, GameObject.Find("Car").GetComponent<Renderer>().materials[0].color.b);
	}

	[Fact]
	public void AdScreenOpensItsStoreAndClosesToTheCurrentLevelsScene()
	{
		Play(false, "load 33", "click 400 200");
		Assert.Equal(1, Printed("open URL market://details?id=com.jalnolor.racing"));
		GameControl.currentLevel = 5;
		// Closing loads scene currentLevel + 1, so level 5 gives scene 6. Escape does the same.
		More("click 780 20");
		Assert.Equal(6, Engine.level);
		More("load 33", "key Escape");
		Assert.Equal(6, Engine.level);
	}

	[Fact]
	public void FreeMenuBannersOpenTheirStore()
	{
		// Each banner click prints its own line, so two clicks give a count of 2.
		Play(true, "click 80 420", "click 400 420");
		Assert.Equal(2, Printed("open URL market://details?id=com.lanvetec.carparking3d"));
	}
}
