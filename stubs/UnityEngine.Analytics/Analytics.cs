// Stand-in for Unity Analytics (an outside service, not rebuilt): each event prints a line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Console.WriteLine("[analytics] " + customEventName + " " + string.Join(" ", eventData.Select(p => p.Key + "=" + p.Value)));
    }
}
