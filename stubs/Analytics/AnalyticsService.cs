// Stand-in for the analytics service behind UmengAnalytics: it records the events and the player
// level it is sent.
using System.Collections.Generic;

namespace Analytics
{
    public static class AnalyticsService
    {
        /// <summary>Each event as "id" or "id:label", in order.</summary>
        public static readonly List<string> events = new List<string>();

        public static void Event(string id) { events.Add(id); }
        public static void Event(string id, string label) { events.Add(id + ":" + label); }
        public static void SetUserLevel(int value) { }
    }
}
