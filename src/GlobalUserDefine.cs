/*
 * Holds game-wide static state and tuning values that other scripts share. These cover the current
 * game mode, free spin counters, auto-spin and input flags, level thresholds, install defaults and
 * double-experience counters. Reset puts the session fields back to their starting values.
 */
using UnityEngine;

public class GlobalUserDefine : MonoBehaviour {

    public enum GameMode {
        Normal,
        FreeSpin_Ready,
        FreeSpin,
        FreeSpin_End_SnapHold,
        FreeSpin_End,
        Bonus,
    }

    public static GameMode s_GameMode;

    public static  int FreeSpinWon = 0;
    /// <summary>
    /// -1 is the value Reset restores, which keeps it apart from a count of zero.
    /// </summary>
    public static int FreeSpinCount = -1;
    public static bool s_IsAutoSpin;

    /// <summary>
    /// Reset leaves the tuning values untouched: the level steps, AccelExp, install strings,
    /// s_MaxDoubleExp and the market strings.
    /// </summary>
    public static void Reset() {
        s_GameMode = GameMode.Normal;
        FreeSpinCount = -1;
        FreeSpinWon = 0;
        s_IsAutoSpin = false;
        LevelUpMode = false;
        s_DisableSpinInput = false;
        FxWinSwordLine = 0;
        s_DoubleExp = 0;
    }

    public static int LEVEL_JUMP01 = 4;
    public static int LEVEL_JUMP02 = 8;
    public static int LEVEL_JUMP03 = 16;
    public static int LEVEL_JUMP04 = 38;

    public static int LEVEL_LIKE01 = 6;
    public static int LEVEL_LIKE02 = 10;
    public static int LEVEL_LIKE03 = 17;


    ////////////////////////////////////////////////////////////////////////////////
    
    public static float AccelExp				= 1.8f;
    public static string InstallBonus			= "5000";
    public static string InstallLevel			= "1";
    public static string InstallMaxLevel		= "60";

    public static bool LevelUpMode		= false;
    public static bool s_DisableSpinInput		= false;
    public static int  FxWinSwordLine		= 0;
    /// <summary>
    /// Reset sets s_DoubleExp back to 0, while s_MaxDoubleExp keeps 5.
    /// </summary>
    public static int s_DoubleExp				= 0;
    public static int s_MaxDoubleExp			= 5;

    public static string url_market_google = "market://details?id=com.norlefen.zdragonslot";
    public static string url_market_ios = "???";
}
