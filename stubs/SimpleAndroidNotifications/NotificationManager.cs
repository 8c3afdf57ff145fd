// Stand-in for the device's notification service, reached through the Simple Android Notifications plugin
// (Assets.SimpleAndroidNotifications): what is scheduled is kept in NotificationManager.Scheduled and logged, and
// cancelling forgets it; nothing is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>One notification: its text, its large icon and how long after now it shows.</summary>
    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public string LargeIcon;
    }

    public static class NotificationManager
    {
        private static int _lastId;

        /// <summary>The notifications scheduled and not cancelled, oldest first.</summary>
        public static readonly List<NotificationParams> Scheduled = new List<NotificationParams>();

        /// <summary>Schedules the notification; its id, given one when it has none.</summary>
        public static int SendCustom(NotificationParams notificationParams)
        {
            if (notificationParams.Id == 0) notificationParams.Id = ++_lastId;
            Scheduled.Add(notificationParams);
            Debug.Log($"[Notifications] #{notificationParams.Id} at {DateTime.Now + notificationParams.Delay:yyyy-MM-dd HH:mm} " +
                      $"'{notificationParams.Title}': {notificationParams.Message} ({notificationParams.LargeIcon})");
            return notificationParams.Id;
        }

        public static void CancelAll()
        {
            Debug.Log($"[Notifications] {Scheduled.Count} cancelled");
            Scheduled.Clear();
        }
    }
}
