using System;
using Assets.SimpleAndroidNotifications;
using UnityEngine;

/// <summary>
/// The device's local notifications: while the game is away (in the background or quit) they tell the player when
/// the next research can be paid for and call the player back; they are cancelled when the game comes back. None
/// shows at night: one due then waits for the morning.
/// </summary>
public static class Notifications
{
    private static string ICON_RESEARCH;
    private static string ICON_BACK;

    private const int NIGHT_START_HOUR = 22;
    private const int MORNING_HOUR = 9;
    private const int BACK_AFTER_HOURS = 24;

    /// <summary>Names the icons and drops what an earlier run scheduled.</summary>
    public static void init()
    {
        ICON_RESEARCH = "icon_research";
        ICON_BACK = "icon_back";
        cancelAll();
    }

    /// <summary>Schedules the text of the key for the time (out of the night) with the icon.</summary>
    public static void send(string textID, DateTime time, string icon)
    {
        var at = adjustTime(time);
        NotificationManager.SendCustom(new NotificationParams
        {
            Delay = at - DateTime.Now,
            Title = Application.productName,
            Message = Localization.Localize(textID),
            LargeIcon = icon,
        });
    }

    /// <summary>
    /// The next research to buy, when it is paid in science that the player does not have yet but makes, with the
    /// seconds until the science made pays for it; null otherwise (or before a world exists).
    /// </summary>
    private static Tuple<ResearchData, int> getClosestReadyResearchNotification()
    {
        var economic = FSM.instance != null ? FSM.instance.contexts.economic : null;
        if (economic == null || !economic.hasScience || !economic.hasScienceStats)
            return null;

        var production = economic.scienceStats.production;
        Tuple<ResearchData, int> closest = null;
        FSM.instance.GetState<MapLogic>().iterateAvailableResearches((data, enough) =>
        {
            var missing = data.cost - economic.science.value;
            if (data.currency == Currency.Research && !enough && production > 0 && missing > 0)
                closest = Tuple.Create(data, (int)Math.Ceiling((missing / production).ToFloat()));
        });
        return closest;
    }

    public static void cancelAll()
    {
        NotificationManager.CancelAll();
    }

    /// <summary>
    /// A time between NIGHT_START_HOUR and MORNING_HOUR moves to the MORNING_HOUR that ends that night; another time
    /// stays.
    /// </summary>
    private static DateTime adjustTime(DateTime tm0, bool debugLog = true)
    {
        var tm = tm0;
        if (tm.Hour >= NIGHT_START_HOUR)
            tm = tm.Date.AddDays(1).AddHours(MORNING_HOUR);
        else if (tm.Hour < MORNING_HOUR)
            tm = tm.Date.AddHours(MORNING_HOUR);

        if (debugLog && tm != tm0)
            Debug.Log($"Notification at {tm0:yyyy-MM-dd HH:mm} moved out of the night to {tm:yyyy-MM-dd HH:mm}");
        return tm;
    }

    /// <summary>The player leaves: the next research when it gets ready, and the call back.</summary>
    public static void schedule()
    {
        cancelAll();
        var research = getClosestReadyResearchNotification();
        if (research != null)
            send("notification_research_ready", DateTime.Now.AddSeconds(research.Item2), ICON_RESEARCH);
        scheduleFromNow();
    }

    /// <summary>Calls the player back at the time; cancel drops what was scheduled before.</summary>
    public static void scheduleBasicBack(DateTime tm, bool cancel)
    {
        if (cancel)
            cancelAll();
        send("notification_come_back", tm, ICON_BACK);
    }

    /// <summary>Calls the player back BACK_AFTER_HOURS from now.</summary>
    public static void scheduleFromNow()
    {
        scheduleBasicBack(DateTime.Now.AddHours(BACK_AFTER_HOURS), false);
    }
}
