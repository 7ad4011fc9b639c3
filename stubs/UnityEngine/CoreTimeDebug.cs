// Stand-in for Unity's UnityEngine.Time, Debug and Gizmos (plain C#; Unity is not here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        internal static float time;

        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        // Lines drawn this frame: the editor shows them in its scene view; a player keeps them for one frame.
        internal static readonly List<(Vector3 start, Vector3 end, Color color)> lines = new List<(Vector3, Vector3, Color)>();

        public static void Log(object message) => Engine.Write(Text(message));
        public static void LogWarning(object message) => Engine.Write("Warning: " + Text(message));
        public static void LogError(object message) => Engine.Write("Error: " + Text(message));

        public static void LogException(Exception exception)
        {
            Engine.exceptionCount++;
            Engine.Write("Exception: " + exception);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color) => lines.Add((start, end, color));
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) => lines.Add((start, start + dir, color));

        private static string Text(object message) => message?.ToString() ?? "Null";
    }

    // Editor drawings: the editor shows them in its scene view; here they are kept for one frame.
    public static class Gizmos
    {
        internal static readonly List<(Vector3 center, float radius, bool wire, Color color)> spheres = new List<(Vector3, float, bool, Color)>();

        public static Color color { get; set; } = Color.white;

        public static void DrawSphere(Vector3 center, float radius) => spheres.Add((center, radius, false, color));
        public static void DrawWireSphere(Vector3 center, float radius) => spheres.Add((center, radius, true, color));
    }
}
