/*
 * Keeps static game-wide state: per-run flags and counters, plus ad settings persisted in
 * PlayerPrefs. DisableAds records ad removal on disk and in memory, and Reset clears only the
 * per-run fields between runs.
 */
using UnityEngine;

public static class GameConstants
{
    public static bool isGameOver;
    public static bool isGamePaused;
    public static bool isMissionFailed;
    public static bool isCrashed;
    public static bool isShowingObjective; //Check if objective panel is visible to hide energy bar panel.
    public static int totalCoins;
    public static int mm;
    public static int totalCash; //define Store Cash
    public static int levelNo;
    public static bool isAdsEnabled = true;
    public static GameMode CurrentGameMode = GameMode.CareerMode;
    public static int ss = 20;
    public static bool purchasingWeapon;    //used to display popup while loading.
    public static int totalLevels = 10;

    public static bool isRestoreButtonDisabled()
    {
        // A missing PlayerPrefs key reads as 0, so this is true only after both keys were
        // explicitly set to 1.
        if (PlayerPrefs.GetInt("removeads") == 1 && PlayerPrefs.GetInt("unlocked") == 1)
            return true;
        else
            return false;
    }

    public static void DisableAds()
    {
        PlayerPrefs.SetInt("removeads", 1);
        // Save writes to disk now, so the purchase survives a crash before the normal save on
        // quit.
        PlayerPrefs.Save();
        isAdsEnabled = false;
    }

    /// <summary>
    /// totalCash, levelNo, CurrentGameMode and isAdsEnabled are left unchanged.
    /// </summary>
    public static void Reset()
    {
        isGameOver = false;
        isCrashed = false;
        isGamePaused = false;
        isMissionFailed = false;
        totalCoins = 0;
    }
}
