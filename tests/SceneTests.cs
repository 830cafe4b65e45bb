/*
 * Plays the example host's scenes through its typed commands and checks the results: PlayerPrefs,
 * the active objects found by name, and the lines that the stubs print into printed. Each command
 * also runs its frames, so an assertion sees a scene after its Start and after the input has been
 * handled. Values set before a load, such as Cash or LevelOpen, are read by the new scene; fields
 * set after a load change scripts that have already started.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The scenes as the example host builds them, played through its typed commands.</summary>
public class SceneTests : Fresh
{
	/// <summary>
	/// Null for an object that is hidden as well as for one that does not exist.
	/// </summary>
	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	static string Text(string name)
	{
		// Throws when the object is inactive, because Find then gives null.
		return Find(name).GetComponent<TextMesh>().text;
	}

	[Fact]
	public void MenuPlayLoadsTheExcavatorChoice()
	{
		Host.Run("load 0");
		Assert.Contains("[ad] banner banner-ad-unit at TopLeft", printed.ToString());
		Assert.Contains("[ad] load interstitial-gameplay-end", printed.ToString());
		// The menu's first visit loads the end-of-gameplay interstitial without showing it; the
		// visit after play shows it.
		Assert.DoesNotContain("[ad] show interstitial-gameplay-end", printed.ToString());
		Host.Run("click play");
		Assert.Equal(1, Application.loadedLevel);
		// The static flag outlives the scene load, which is why the second menu load shows the ad.
		Assert.True(mainmenu.isBackToMainMenu);
		Host.Run("load 0");
		Assert.Contains("[ad] show interstitial-gameplay-end", printed.ToString());
	}

	[Theory]
	[InlineData(RuntimePlatform.Android)]
	[InlineData(RuntimePlatform.LinuxPlayer)]
	public void MenuBackOpensTheExitDialogOnAndroid(RuntimePlatform platform)
	{
		Application.platform = platform;
		Host.Run("load 0");
		// Escape is matched without regard to case, through GetKeyUp(KeyCode.Escape).
		Host.Run("key Escape");
		Assert.Contains("[ad] show interstitial-gameplay-exit", printed.ToString());
		bool android = platform == RuntimePlatform.Android;
		Assert.Equal(android, Find("dialogexit") != null);
		// The exit ad shows on both platforms, but only Android hides the menu buttons behind the
		// dialog.
		Assert.Equal(android, Find("play") == null && Find("feedback") == null && Find("moreapps") == null);
		if (!android)
			return;
		Host.Run("click no");
		Assert.Null(Find("dialogexit"));
		Assert.True(Find("play") && Find("feedback") && Find("moreapps"));
		Assert.False(Application.quitRequested);
		Host.Run("key Escape");
		Host.Run("click yes");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void MenuMoreAppsAndFeedbackOpenTheirLinks()
	{
		Host.Run("load 0");
		Host.Run("click moreapps");
		Host.Run("click feedback");
		Assert.Contains("[open] https://play.google.com/store/apps/developer?id=Sample%20Publisher&hl=en", printed.ToString());
		Assert.Contains("[open] mailto:?subject=Feedback", printed.ToString());
	}

	[Fact]
	public void ChoiceBuysTheRedExcavator()
	{
		PlayerPrefs.SetInt("Cash", 6000);
		Host.Run("load 1");
		// Cash is set before the load so that the scene's start reads it.
		Assert.Equal("6000$", Text("cash"));
		Assert.Equal("0$", Text("price"));
		Host.Run("click left");
		Assert.True(Find("red") && !Find("yellow"));
		Assert.Equal("5000$", Text("price"));
		Assert.Equal(1, PlayerPrefs.GetInt("choice"));
		Host.Run("click select");
		// The red excavator is not owned yet, so select stays in scene 1.
		Assert.Equal(1, Application.loadedLevel);
		Host.Run("click buy");
		Assert.Equal(1, PlayerPrefs.GetInt("redtruckstatus"));
		// 6000 minus the price of 5000 leaves 1000.
		Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("1000$", Text("cash"));
		Host.Run("click select");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ChoiceWithTooLittleCashOpensTheCashDialog()
	{
		PlayerPrefs.SetInt("Cash", 4999);
		Host.Run("load 1");
		Host.Run("click left");
		Host.Run("click buy");
		Assert.NotNull(Find("cashdialog"));
		// 4999 is one short of 5000: nothing is bought and no cash is taken.
		Assert.Equal(0, PlayerPrefs.GetInt("redtruckstatus"));
		Assert.Equal(4999, PlayerPrefs.GetInt("Cash"));
		Host.Run("click okbutton");
		Assert.Null(Find("cashdialog"));
	}

	[Fact]
	public void ChoiceOfTheYellowExcavatorLoadsTheNextScene()
	{
		Host.Run("load 1");
		Host.Run("click left");
		Host.Run("click right");
		Assert.True(Find("yellow") && !Find("red"));
		Assert.Equal(0, PlayerPrefs.GetInt("choice"));
		Host.Run("click select");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void DiggingPassesControlToTheTruck()
	{
		Host.Run("load 3");
		Host.Run("click joystick");
		Host.Run("click joystick");
		Assert.Equal("joyReverse", Find("joystick").GetComponent<SpriteRenderer>().sprite.name);
		// Splitting on the line gives two parts only when it was printed exactly once, so the
		// second joystick click does not restart the scoop.
		Assert.Equal(2, printed.ToString().Split("[animation] excavator plays Take 001").Length);
		// 120 more frames, enough for the 2 s "Take 001" clip of the excavator.
		Host.Run("wait 2");
		Assert.NotNull(Find("dumperArrow"));
		Assert.Null(Find("joystick"));
		Assert.Null(Find("fillagain"));
		Assert.True(Find("dumptruck").GetComponent<newMovement>().enabled);
		Transform eye = Find("MainCamera").transform;
		Vector3 toTruck = new Vector3(0, 0, 0) - eye.position;
		// The camera now faces the truck at the origin.
		AssertNear(toTruck * (1 / toTruck.magnitude), eye.TransformDirection(Vector3.forward));
	}

	[Fact]
	public void DiggingAsksToFillAgainUntilTheScoopsAreDone()
	{
		Host.Run("load 3");
		// Set after the load, so the excavator's script has already run Start when the count
		// changes.
		Find("excavator").GetComponent<excavatormovement>().howManyTimesPick = 2;
		Host.Run("click joystick");
		Host.Run("wait 2.5");
		Assert.Equal("fill again", Text("fillagain"));
		Assert.Equal("joyForward", Find("joystick").GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(Find("dumptruck").GetComponent<newMovement>().enabled);
		Assert.Equal(1, Find("sandindumper").transform.localScale.y);
		Host.Run("click joystick");
		Host.Run("wait 2.5");
		Assert.Null(Find("fillagain"));
		Assert.NotNull(Find("dumperArrow"));
		Assert.Equal(1.5f, Find("sandindumper").transform.localScale.y);
	}

	[Theory]
	[InlineData(0, 3)]
	[InlineData(5, 5)]
	public void DrivingToTheFinishCompletesTheMission(int levelOpen, int levelOpenAfter)
	{
		PlayerPrefs.SetInt("LevelOpen", levelOpen);
		Host.Run("load 3");
		// This enables the truck directly and skips the digging.
		Find("MainCamera").GetComponent<VehicleController>().ChangeCar();
		MissionComplete complete = Find("uiCamera").GetComponent<MissionComplete>();
		complete.isMissionTyping = true;
		Host.Run("wait 5.5");
		Assert.True(Find("p1") && Find("p4") && !Find("gamecontrols"));
		Assert.Null(Find("success"));
		Host.Run("wait 3");
		Assert.NotNull(Find("success"));
		Assert.True(complete.enabled && !complete.isMissionTyping);
		// Level 3 raises a LevelOpen of 0 to 3 and leaves 5 as it is.
		Assert.Equal(levelOpenAfter, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal(0, Time.timeScale);
		// Success froze time, so it is restarted here to check that the sound and the ad do not
		// repeat in later frames.
		Time.timeScale = 1;
		Host.Run("wait 3");
		Assert.Single(Regex.Matches(printed.ToString(), @"\[sound] dumptruck plays once levelcomplete"));
		Assert.Single(Regex.Matches(printed.ToString(), @"\[ad] show interstitial-gameplay-end"));
	}

	[Fact]
	public void DrivingIntoTheRockBeforeTheSuccessPanelStallsIt()
	{
		Host.Run("load 3");
		Find("MainCamera").GetComponent<VehicleController>().ChangeCar();
		Host.Run("wait 5.5");
		Host.Run("move dumptruck 3.5 0 12");
		Host.Run("wait 3");
		Assert.NotNull(Find("dialogFail"));
		Assert.Null(Find("success"));
	}

	[Theory]
	[InlineData("3.5 0 12", false)]
	[InlineData("8.5 0 12", false)]
	[InlineData("6 0 9.5", false)]
	[InlineData("6 0 14.5", false)]
	[InlineData("6 2.5 12", false)]
	[InlineData("3.5 0 12", true)]
	public void DrivingIntoAnyOtherColliderFailsTheMission(string nextToTheRock, bool vehicleReset)
	{
		// Each position lies 1.5 units outside one face of the rock's box (x 5 to 7, y -1 to 1, z
		// 11 to 13).
		Host.Run("load 3");
		Find("dumptruck").GetComponent<finalpoint>().vehicleReset = vehicleReset;
		Host.Run("move dumptruck " + nextToTheRock);
		Assert.Equal(!vehicleReset, Find("dialogFail") != null);
		// A fail sets timeScale to 0; with vehicleReset it stays 1 and no dialog opens.
		Assert.Equal(vehicleReset ? 1 : 0, Time.timeScale);
		Host.Run("key return");
		Assert.Contains("[sound] dumptruck plays levelfail", printed.ToString());
	}

	[Fact]
	public void MenuCameraFacesItsRaisedTargetAndStepsSideways()
	{
		Host.Run("load 0");
		Transform eye = Find("menucamera").transform;
		Vector3 before = eye.position, toTarget = new Vector3(0, 1, 20) - before;
		// A single frame, run directly, to measure one step.
		Engine.Frame();
		AssertNear(toTarget * (1 / toTarget.magnitude), eye.TransformDirection(Vector3.forward));
		AssertNear(before + eye.TransformDirection(Vector3.right) * 0.05f, eye.position);
	}

	[Fact]
	public void MoversStepTowardTheTargetNeverPastIt()
	{
		Transform goal = new GameObject("goal").transform;
		goal.position = new Vector3(3, 0, 4);
		movemwnt fast = new GameObject("fast").AddComponent<movemwnt>();
		newMovement facing = new GameObject("facing").AddComponent<newMovement>();
		fast.Target = facing.Target = goal;
		Engine.Frame();
		AssertNear(new Vector3(0.18f, 0, 0.24f), fast.transform.position);
		// This step is 1/12 unit along the unit direction (0.6, 0, 0.8), so newMovement covers 5
		// units a second and turns to face the goal.
		AssertNear(new Vector3(0.05f, 0, 0.2f / 3), facing.transform.position);
		AssertNear(new Vector3(0.6f, 0, 0.8f), facing.transform.TransformDirection(Vector3.forward));
		for (int i = 0; i < 16; i++)
			Engine.Frame();
		// movemwnt steps 0.3 a frame: 16 frames reach 4.8, and MoveTowards stops the 17th exactly
		// on the goal, 5 units away.
		Assert.Equal(goal.position, fast.transform.position);
	}
}
