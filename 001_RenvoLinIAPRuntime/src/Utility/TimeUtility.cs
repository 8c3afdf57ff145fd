using System;

namespace RenvoLin.IAP.Runtime.Utility
{
    public static class TimeUtility
    {
        /// <summary>Seconds since the Unix epoch, in UTC.</summary>
        public static long GetCurrentUTCTime()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
