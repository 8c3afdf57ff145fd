/*
 * Holds game-wide tuning constants, PlayerPrefs key names and mutable timing values. It also has
 * helpers that convert grid cells to world positions, seconds to simulation ticks, and screen
 * safe-area insets to canvas units. The tick conversions read TICKS_PER_SECOND, a plain static
 * field rather than a constant, so they only give meaningful results after it has been assigned.
 */
using UnityEngine;

public static class Settings
{
    public const float PixelsPerUnit = 960;
    public const float CanvasReferenceHeight = 1920;

    public const float CELL_WIDTH_PIXELS = 140;
    /// <summary>
    /// 140 / 960 ≈ 0.1458 world units per cell horizontally. The height below is 160 / 960 ≈
    /// 0.1667.
    /// </summary>
    public const float CELL_WIDTH_UNITS = CELL_WIDTH_PIXELS / PixelsPerUnit;
    public const float CELL_HEIGHT_PIXELS = 160;
    public const float CELL_HEIGHT_UNITS = CELL_HEIGHT_PIXELS / PixelsPerUnit;

    /// <summary>
    /// Ten minutes, which ObstacleRemoveTimeTicks converts to ticks.
    /// </summary>
    public const float OBSTACLE_FREE_REMOVE_TIME_SECONDS = 10*60;

    public static readonly EngNotation SUBSIDY_MIN = new EngNotation("+0E0");
    public const float SUBSIDY_PERCENT_OF_MAX = 0.005f;
    public const float SUBSIDY_INCOME_SECONDS = 5*60;

    // Offer timers
    public static float OFFER_DELAY_SECONDS;
    public static float FIRST_OFFER_DELAY_SECONDS;

    public const float ASCENSION_MODIFIER = 3f/2;

    public static readonly EngNotation PLAYER_START_MONEY = new EngNotation("+0E0");

    public const int SEARCHING_RADIUS = 10;
    public const int PLAYER_START_TOOLS = 6;

    public static float SUPERSHIP_SPAWN_INTERVAL;
    public static float LOADING_STEP_TIME;

    public static readonly float TICKS_PER_SECOND_DEFAULT = 60;
    public static float TICKS_PER_SECOND;           // changable for debugging
    public static int TICKS_PER_UPDATE;             // changable for debugging
    public static int TICKS_PER_UPDATE_SIMULATION;  // changable for debugging

    public const int OBSTACLE_HP = 4;
    public const int ALL_STATIONS_BONUS_TOOLS = 1000/5;

    public const string DISCORD_INVITE_LINK = "https://community.example/invite";
    public const string SUPPORT_EMAIL = "support@studio.example";

    /// <summary>
    /// These strings are PlayerPrefs keys, so changing one leaves any value saved under the old key
    /// unread.
    /// </summary>
    public const string PLAYER_PREFS_FIRST_START_DATETIME = "INSTALL_DATETIME2";
    public const string PLAYER_PREFS_LAST_RATEUS_SHOW = "LAST_RATEUS_SHOW";
    public const string PLAYER_PREFS_LAST_RATEUS_NATIVE_DIALOG = "LAST_RATEUS_NATIVE_DIALOG";
    public const string PLAYER_PREFS_ANALYTICS = "ANALYTICS";

    private static float GET_VALUE(float mainValue, float debugValue) => mainValue;

    public const float PREMIUM_MOD_1 = 2;
    public const float PREMIUM_MOD_2 = 2.5f;
    public const float PREMIUM_MOD_3 = 3;
    /// <summary>
    /// Levels 0, 1 and 2 map to 2, 2.5 and 3. Any other level, including negative ones, falls to
    /// the default arm and gets 3.
    /// </summary>
    public static float GetPremiumModByLevel(int level) => level switch
    {
        0 => PREMIUM_MOD_1,
        1 => PREMIUM_MOD_2,
        2 => PREMIUM_MOD_3,
        _ => PREMIUM_MOD_3,
    };


    // Offers timers
    public const float offerSecondsAd = 5*60;
    /// <summary>
    /// One hour. The next two are one day and one week, all in seconds.
    /// </summary>
    public const float offerSecondsRew1 = 60*60;
    public const float offerSecondsRew2 = 24*60*60;
    public const float offerSecondsRew3 = 7*24*60*60;


    public const float BUILDING_WARNING_RATE = 0.25f;
    public const float BUILDING_BATTERY_WARNING_RATE = 0.5f;
    public const float BUILDING_SHIP_WARNING_RATE = 0.5f;

    public const int VISUAL_LEVEL_UPGRADE_DIVISOR = 3;

    public const string PP_MUSIC_MUTE = "MUSIC_MUTE";
    public const string PP_SOUND_MUTE = "SOUND_MUTE";

    public static string SERVER;

    /// <summary>
    /// z is always 0. For example, Point (3, 2) becomes (3*0.1458, 2*0.1667, 0) ≈ (0.4375, 0.3333,
    /// 0).
    /// </summary>
    public static UnityEngine.Vector3 PointToPos(Point point) => new UnityEngine.Vector3(point.x * CELL_WIDTH_UNITS, point.y * CELL_HEIGHT_UNITS);
    /// <summary>
    /// The cast truncates toward zero. At 60 ticks per second, 0.5 s gives 30 ticks and 0.01 s
    /// gives 0.
    /// </summary>
    public static int SecondsToTicks(float seconds) => (int)(seconds * TICKS_PER_SECOND);
    public static float TicksToSeconds(int ticks) => ticks * 1.0f / TICKS_PER_SECOND;
    public static int ObstacleRemoveTimeTicks() => SecondsToTicks(OBSTACLE_FREE_REMOVE_TIME_SECONDS);


    public static float INTERSTITIAL_ADS_PERIOD_SECONDS;
    public static readonly float INTERSTITIAL_ADS_AFTER_REWARDED_SECONDS_MULTIPLIER;

    public static readonly float OFFICES_UPGRADE_COOLDOWN_SECONDS;
    public const int OFFICES_UPGRADE_PERCENT = 5;

    public const int BULDINGS_BOOST_ADS_PERCENT = 100;
    public static readonly float BULDINGS_BOOST_ADS_DURATION_SECONDS;
    public const int BULDINGS_BOOST_INAPP_PERCENT = 1000;
    public static readonly float BULDINGS_BOOST_INAPP_DURATION_SECONDS;
    

    /// <summary>
    /// Screen.safeArea is in pixels, with y measured from the bottom, and dividing by scaleFactor
    /// turns pixels into canvas units. For example, take a 2400-pixel screen whose safe area starts
    /// at y = 80 with height 2200, at scale 1.25. The bottom offset is 80/1.25 = 64 and the top
    /// offset is (2400 - 2280)/1.25 = 96.
    /// </summary>
    public static float SafeBottomOffset(UnityEngine.Canvas canvas) => (getSafeArea().y / canvas.scaleFactor);
    public static float SafeTopOffset(UnityEngine.Canvas canvas) => (Screen.height-(getSafeArea().height + getSafeArea().y)) / canvas.scaleFactor;
    public static float ScreenHeight(UnityEngine.Canvas canvas) => Screen.height / canvas.scaleFactor;

    public static Rect getSafeArea()
    {
        return Screen.safeArea;
    }
}
