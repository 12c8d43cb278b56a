// Stand-in for the analytics service (UnityEngine.Analytics): an event is logged with its fields,
// not sent anywhere.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok
    }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string _name, IDictionary<string, object> _data = null)
        {
            string line = "Analytics event " + _name;
            if (_data != null)
            {
                foreach (KeyValuePair<string, object> pair in _data)
                {
                    line += " " + pair.Key + "=" + pair.Value;
                }
            }
            Debug.Log(line);
            return AnalyticsResult.Ok;
        }
    }
}
