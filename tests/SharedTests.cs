using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (the scene, time, input, PlayerPrefs): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine, with what the stand-ins print kept to read.</summary>
public abstract class Fresh : IDisposable
{
	protected readonly StringWriter printed = new StringWriter();
	/// <summary>
	/// Captured before SetOut replaces it, so Dispose can restore the real console.
	/// </summary>
	readonly TextWriter console = Console.Out;

	protected Fresh()
	{
		Engine.Reset();
		mainmenu.isBackToMainMenu = false;
		Console.SetOut(printed);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected static void AssertNear(Vector3 expected, Vector3 actual)
	{
		// Compares by distance under 1e-4 rather than exact equality, which tolerates float
		// rounding.
		Assert.True((expected - actual).magnitude < 1e-4f, "expected " + expected + ", was " + actual);
	}
}

public class SharedTests : Fresh
{
	[Fact]
	public void GetGunsReadsTheSavedUnlocks()
	{
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_GUNS_LEVEL2_HK, 1);
		PlayerPrefs.SetInt(Constants.PLAYER_PREF_GUNS_LEVEL3_SNIPER, 1);
		Dictionary<int, Dictionary<GUN_TYPE, int>> guns = Constants.GetGuns();
		Assert.Equal("Level2_HKGUN", Constants.PLAYER_PREF_GUNS_LEVEL2_HK);
		// Level 1 has AK47 with no saved pref. The HKGUN unlock saved for level 2 also shows at
		// level 3, and level 4 has no entry.
		Assert.Equal(1, guns[1][GUN_TYPE.AK47]);
		Assert.Equal(0, guns[1][GUN_TYPE.HKGUN]);
		Assert.Equal(1, guns[2][GUN_TYPE.HKGUN]);
		Assert.Equal(1, guns[3][GUN_TYPE.HKGUN]);
		Assert.Equal(1, guns[3][GUN_TYPE.SNIPER]);
		Assert.Equal(0, guns[3][GUN_TYPE.M4A1]);
		Assert.Throws<KeyNotFoundException>(() => guns[4]);
	}

	[Fact]
	public void RestoreButtonNeedsBothFlagsAndDisableAdsSavesAtOnce()
	{
		string file = Path.GetTempFileName();
		// Loading prefs from a temp file lets the test check that DisableAds wrote "removeads 1"
		// to it straight away.
		PlayerPrefs.Load(file);
		PlayerPrefs.SetInt("unlocked", 1);
		Assert.False(GameConstants.isRestoreButtonDisabled());
		GameConstants.DisableAds();
		bool adsEnabled = GameConstants.isAdsEnabled;
		// The flag is static, so it is read first and then set back to true.
		GameConstants.isAdsEnabled = true;
		Assert.False(adsEnabled);
		Assert.True(GameConstants.isRestoreButtonDisabled());
		Assert.Contains("removeads 1", File.ReadAllLines(file));
		File.Delete(file);
	}

	[Fact]
	public void ResetClearsTheRoundOnly()
	{
		GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isGamePaused = GameConstants.isMissionFailed = true;
		GameConstants.totalCoins = 5;
		GameConstants.totalCash = 700;
		GameConstants.levelNo = 4;
		GameConstants.Reset();
		Assert.False(GameConstants.isGameOver || GameConstants.isCrashed || GameConstants.isGamePaused || GameConstants.isMissionFailed);
		Assert.Equal(0, GameConstants.totalCoins);
		Assert.Equal(700, GameConstants.totalCash);
		Assert.Equal(4, GameConstants.levelNo);
	}

	[Fact]
	public void QuadBezPointVelocityAndGizmo()
	{
		Vector3 st = new Vector3(0, 0, 0), en = new Vector3(4, 0, 0), ctrl = new Vector3(2, 4, 0);
		// At t=0.5: 0.25*(0,0,0) + 0.5*(2,4,0) + 0.25*(4,0,0) = (2,2,0). The velocity is
		// 2(ctrl-st) = (4,8,0) at t=0 and 2(en-ctrl) = (4,-8,0) at t=1.
		Assert.Equal(new Vector3(2, 2, 0), QuadBez.Interp(st, en, ctrl, 0.5f));
		Assert.Equal(new Vector3(4, 8, 0), QuadBez.Velocity(st, en, ctrl, 0));
		Assert.Equal(new Vector3(4, -8, 0), QuadBez.Velocity(st, en, ctrl, 1));
		QuadBez.GizmoDraw(st, en, ctrl, 0.5f);
		string[] lines = printed.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(23, lines.Length);
		Assert.Equal("[gizmo] (0.00, 0.00, 0.00) - (2.00, 4.00, 0.00) " + Color.red, lines[0]);
		Assert.Equal("[gizmo] (4.00, 0.00, 0.00) - (3.80, 0.38, 0.00) " + Color.white, lines[21]);
		// The blue line runs from the point at t=0.5 to that point plus its velocity (4,0,0).
		Assert.Equal("[gizmo] (2.00, 2.00, 0.00) - (6.00, 2.00, 0.00) " + Color.blue, lines[22]);
	}

	[Fact]
	public void GameOverReachesItsSubscribers()
	{
		EventBroadcaster events = new GameObject("events").AddComponent<EventBroadcaster>();
		// With no subscriber, GameOver throws.
		Assert.Throws<NullReferenceException>(() => events.GameOver());
		int over = 0, collided = 0;
		EventBroadcaster.EventAction onOver = () => over++, onCollide = () => collided++;
		EventBroadcaster.GameOverMsg += onOver;
		EventBroadcaster.GameOverMsg2 += onCollide;
		events.GameOver();
		events.GameOverCollide();
		events.GameOver();
		// Handlers are removed because the events are static and would outlive this test.
		EventBroadcaster.GameOverMsg -= onOver;
		EventBroadcaster.GameOverMsg2 -= onCollide;
		Assert.Equal(2, over);
		Assert.Equal(1, collided);
	}
}
