/*
 * Holds game-wide static state and tuning values that every scene reads and writes. These include
 * PlayerPrefs key strings, health, reload and damage numbers, gun prices, pause and game-over
 * flags, and per-level and per-mission tallies. Because the fields are static, they live for the
 * whole app session rather than for one scene. GetGuns builds a fresh map from level number to a
 * per-gun flag. In that map AK47 and M9 are always 1, and the other guns are either a fixed 0 or
 * read from PlayerPrefs under the keys declared here.
 */
using UnityEngine;
using System.Collections.Generic;

public class Constants : MonoBehaviour {

	/// <summary>
	/// Nothing in this class assigns it, so it stays null until set elsewhere; GetGuns returns a
	/// new map instead of filling this field.
	/// </summary>
	public static Dictionary<int, Dictionary<GUN_TYPE,int>> LevelGunsDictionary;
	public static string GAME_PACKAGE_NAME=string.Empty;
	
	public static float ENEMY_SOLDIER_SCORE=100;
	public static float PlayerHealth=0;
	public static float Score=0;
	public static string PLAY_FIRST_TIME="play_first_time";

	public static string PLAYER_PREF_LEVELS_UNLOCKED = "levels_unlocked";
	public static string PLAYER_PREF_GUNS_UNLOCKED = "guns_unlocked";
	public static string PLAYER_PREF_SUBLEVELS_UNLOCKED = "sub_levels_unlocked";
	public static string PLAYER_PREF_CURRENCY = "set_currency_value";
	public static string PLAYER_PREF_TRAINING = "level_training";
	public static string PLAYER_PREF_STARTPOSITION = "start_position";
	public static string PLAYER_PREF_STARTPOSITION1 = "start_position1";
	public static string PLAYER_PREF_FIRINGSTART = "start_firing";
	public static string MISSION1WAVECOUNT = "mission1_wavecount";
	public static string MISSION2WAVECOUNT = "mission2_wavecount";
	public static string MISSION3WAVECOUNT = "mission3_wavecount";
	/// <summary>
	/// The key is the level prefix plus the enum name, for example "Level2_" + "HKGUN" gives
	/// "Level2_HKGUN".
	/// </summary>
	public static string PLAYER_PREF_GUNS_LEVEL2_HK = "Level2_" + GUN_TYPE.HKGUN.ToString();
	public static string PLAYER_PREF_GUNS_LEVEL3_M4A1 = "Level3_" + GUN_TYPE.M4A1.ToString();
	public static string PLAYER_PREF_GUNS_LEVEL3_SNIPER = "Level3_" + GUN_TYPE.SNIPER.ToString();



	public static string GAME_SOUNDS = "game_sound";
	public static string GAME_MUSIC = "game_music";
	public static string BEST_SCORE = "best_score";
	public static string RATE = "rate";

	public static int selectedLevel = 1;
	public static float EnemyHealth = 25.0f;
	public static float playerTotalHealth = 250.0f;
	public static float SoldierHealth = 10.0f;
	public static float TimeForWave = 120.0f;
	public static float M4GunReload = 24.0f;
	public static float AK47GunReload = 15.0f;
	public static float SniperGunReload = 1.0f;
	public static float SniperGunFired = 8.0f;
	public static float M9GunReload = 12.0f;
	public static float HKGunReload = 18.0f;
	public static bool isGameOver = false;
	public static bool IsLevelCompleted=false;
	public static bool isGamePaused = false;
	public static bool isGameSlow = false;
	public static bool isGameZoom = false;
	public static bool cube1Parked = false;
	public static bool cube2Parked = false;
	public static bool cube3Parked = false;
	public static bool cube4Parked = false;
	public static int LevelCount = 0;
	public static int WaveMaxCount = 5;
	public static int WaveCount = 0;
	public static int GunCount = 1;
	/// <summary>
	/// Static initializers run in textual order, so PLAYER_PREF_CURRENCY is already set here; a
	/// missing key reads as 0.
	/// </summary>
	public static int Currency=PlayerPrefs.GetInt(PLAYER_PREF_CURRENCY);
	public static int TrainingSoldier = 1;
	public static int Mission1WaveCount = 0;
	public static int Mission2WaveCount = 0;
	public static int Mission3WaveCount = 0;

	public static int HKGunPrice=2500;
	public static int M4A1GunPrice=4000;
	public static int SniperGunPrice=5000;

	public static int LevelCompletedKills=0;
	public static int LevelCompletedHeadShots=0;
	public static int LevelCompletionAccuracy=0;
	public static int LevelCompletionCurrency=0;

	public static int MissionCompletedKills=0;
	public static int MissionCompletedHeadShots=0;
	public static int MissionCompletionAccuracy=0;
	public static int MissionCompletionCurrency=0;

	public static float SoldierBulletHitPlayerHealthFactor=1;
	public static float PlayerBulletFactorSniperGun=10;
	public static float PlayerBulletFactorM4A1Gun=2;
	public static float PlayerBulletFactorAK47Gun=3;
	public static float PlayerBulletFactorM9=1;
	public static float PlayerBulletFactorHK=4;

	public static GUN_TYPE CurrentGunType=GUN_TYPE.M4A1;

	/// <summary>
	/// Each call allocates new dictionaries and reads PlayerPrefs again, so the result reflects gun
	/// purchases saved since the last call; an unset key reads as 0.
	/// </summary>
	public static Dictionary<int, Dictionary<GUN_TYPE,int>> GetGuns(){

			Dictionary<int, Dictionary<GUN_TYPE,int>> AllGuns=new Dictionary<int, Dictionary<GUN_TYPE,int>>();

			//Level1 Guns
			Dictionary<GUN_TYPE,int> Level1Guns=new Dictionary<GUN_TYPE, int>();
			Level1Guns.Add(GUN_TYPE.AK47,1);
			Level1Guns.Add(GUN_TYPE.M9GUN,1);
			Level1Guns.Add(GUN_TYPE.HKGUN,0);
			Level1Guns.Add(GUN_TYPE.M4A1,0);
			Level1Guns.Add(GUN_TYPE.SNIPER,0);
			//Level2 Guns
			Dictionary<GUN_TYPE,int> Level2Guns=new Dictionary<GUN_TYPE, int>();
			Level2Guns.Add(GUN_TYPE.HKGUN,PlayerPrefs.GetInt(PLAYER_PREF_GUNS_LEVEL2_HK));
			Level2Guns.Add(GUN_TYPE.M9GUN,1);
			Level2Guns.Add(GUN_TYPE.AK47,1);
			Level2Guns.Add(GUN_TYPE.M4A1,0);
			Level2Guns.Add(GUN_TYPE.SNIPER,0);
			//Level3 Guns
			Dictionary<GUN_TYPE,int> Level3Guns=new Dictionary<GUN_TYPE, int>();
			Level3Guns.Add(GUN_TYPE.M4A1,PlayerPrefs.GetInt(PLAYER_PREF_GUNS_LEVEL3_M4A1));
			Level3Guns.Add(GUN_TYPE.SNIPER,PlayerPrefs.GetInt(PLAYER_PREF_GUNS_LEVEL3_SNIPER));
			// Level 3 reads the same key as level 2's HK gun, so unlocking HK for level 2 also
			// unlocks it here.
			Level3Guns.Add(GUN_TYPE.HKGUN,PlayerPrefs.GetInt(PLAYER_PREF_GUNS_LEVEL2_HK));
			Level3Guns.Add(GUN_TYPE.M9GUN,1);
			Level3Guns.Add(GUN_TYPE.AK47,1);

		// Only levels 1 to 3 get entries; indexing the result with any other level number throws
		// KeyNotFoundException.
		AllGuns.Add(1,Level1Guns);
		AllGuns.Add(2,Level2Guns);
		AllGuns.Add(3,Level3Guns);
		
		return AllGuns;
	}
	
}
