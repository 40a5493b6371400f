// Stand-in for the Firebase Analytics SDK (Firebase.Analytics.FirebaseAnalytics); nothing else.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        private static bool mbCollectionEnabled = true;

        public static void SetAnalyticsCollectionEnabled(bool enabled)
        {
            mbCollectionEnabled = enabled;
            DeviceLog.Write("Analytics: collection " + (enabled ? "enabled" : "disabled"));
        }

        public static void LogEvent(string name)
        {
            // Writes the name to the device log; the Firebase SDK would upload it.
            if (mbCollectionEnabled)
                DeviceLog.Write("Analytics: " + name);
        }
    }
}
