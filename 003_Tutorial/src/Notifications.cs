using System;
using UnityEngine;

public static class Notifications
{
    private static string ICON_RESEARCH;
    private static string ICON_BACK;

    public static void init()
    {
    }

    public static void send(string textID, DateTime time, string icon)
    {
    }

    private static Tuple<ResearchData, int> getClosestReadyResearchNotification()
    {
        return null;
    }

    public static void cancelAll()
    {
    }

    private static DateTime adjustTime(DateTime tm0, bool debugLog = true)
    {
        return default;
    }

    public static void schedule()
    {
    }

    public static void scheduleBasicBack(DateTime tm, bool cancel)
    {
    }

    public static void scheduleFromNow()
    {
    }
}
