// Stand-in for the GameAnalytics and Facebook analytics SDK wrappers: nothing is sent, each call is written to the log (plain C#; the SDKs are not here).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

internal static class AnalyticsLog
{
    internal static string Format<T>(Dictionary<string, T> parameters) =>
        parameters == null ? "{}" : "{" + string.Join(", ", parameters.Select(p => p.Key + "=" + System.Convert.ToString(p.Value, CultureInfo.InvariantCulture))) + "}";

    internal static string Number(float value) => value.ToString(CultureInfo.InvariantCulture);
}

public class GameAnalyticsHandler
{
    public void Initialize() => Debug.Log("GameAnalytics: initialize");
    public void SendEvent(string eventName) => Debug.Log("GameAnalytics: event " + eventName);
    public void SendEvent(string eventName, float value) => Debug.Log("GameAnalytics: event " + eventName + " value " + AnalyticsLog.Number(value));
    public void SetCustomDimension01(int value, Dictionary<string, int> dimension) => LogDimension("01", value, dimension);
    public void SetCustomDimension02(int value, Dictionary<string, int> dimension) => LogDimension("02", value, dimension);
    public void SetCustomDimension03(int value, Dictionary<string, int> dimension) => LogDimension("03", value, dimension);

    private static void LogDimension(string number, int value, Dictionary<string, int> dimension) =>
        Debug.Log("GameAnalytics: custom dimension " + number + " value " + value + " " + AnalyticsLog.Format(dimension));
}

public class FacebookAnalyticsHandler
{
    public void Initialize() => Debug.Log("Facebook: initialize");
    public void SendEvent(string eventName) => Debug.Log("Facebook: event " + eventName);
    public void SendEvent(string label, Dictionary<string, object> parameters) => Debug.Log("Facebook: event " + label + " " + AnalyticsLog.Format(parameters));
    public void SendEvent(string label, Dictionary<string, object> parameters, float value) =>
        Debug.Log("Facebook: event " + label + " " + AnalyticsLog.Format(parameters) + " value " + AnalyticsLog.Number(value));
    public void OnApplicationPause(bool paused) => Debug.Log("Facebook: application " + (paused ? "paused" : "resumed"));
}
