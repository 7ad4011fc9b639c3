/*
 * Reads commands from standard input, one per line, and passes each trimmed line to Run, printing
 * any non-null reply. Run splits a command, drives EngineHost with it, and most input commands
 * then advance one frame so their effect shows before the next line.
 */
using System;
using System.Globalization;
using UnityEngine;

// Reads the player's commands, one a line, and runs the game's frames between them.
public static class Program
{
    public static void Main(string[] args)
    {
        // A prefs path is taken only when the first argument is exactly "--prefs" and a second
        // follows; otherwise Start gets null.
        var prefs = args.Length > 1 && args[0] == "--prefs" ? args[1] : null;
        HostGame.Start(prefs);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var result = Run(line.Trim());
            if (result != null) Console.WriteLine(result);
        }
    }

    public static string Run(string line)
    {
        // At most three parts, so the text of "type PATH TEXT" keeps its inner spaces; a blank
        // line gives zero parts.
        var parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return null;
        // Invariant culture makes "0.5" parse the same in any locale.
        float Number(int i) => float.Parse(parts[i], CultureInfo.InvariantCulture);
        switch (parts[0])
        {
            case "wait": EngineHost.Run(Number(1)); return null;
            case "click": return Tap(EngineHost.Click(parts[1]));
            case "press": return Tap(EngineHost.PointerDown(parts[1]));
            case "release": return Tap(EngineHost.PointerUp(parts[1]));
            case "touch": return Finger(new Vector2(Number(1), Number(2)), TouchPhase.Began);
            case "drag": return Finger(new Vector2(Number(1), Number(2)), TouchPhase.Moved);
            // Ends finger 0 where it last was, or at zero when no touch is down.
            case "lift": return Finger(Input.touchCount > 0 ? Input.GetTouch(0).position : Vector2.zero, TouchPhase.Ended);
            case "tilt": EngineHost.SetAcceleration(new Vector3(Number(1), 0, 0)); EngineHost.Frame(); return null;
            case "type":
                var field = EngineHost.Find(parts[1]);
                if (field == null) return "no object " + parts[1];
                field.GetComponent<TMPro.TMP_InputField>().text = parts.Length > 2 ? parts[2] : "";
                EngineHost.Frame();
                return null;
            case "show": return EngineHost.Describe(parts.Length > 1 ? parts[1] : null);
            case "scene": return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
            default: return "commands: wait S, click PATH, press PATH, release PATH, touch X Y, drag X Y, lift, tilt X, type PATH TEXT, show [PATH], scene";
        }
    }

    /// <summary>
    /// A null refusal means the pointer event went through, so one frame runs; otherwise the
    /// refusal is returned and no frame runs.
    /// </summary>
    private static string Tap(string refusal)
    {
        if (refusal == null) EngineHost.Frame();
        return refusal;
    }

    private static string Finger(Vector2 position, TouchPhase phase)
    {
        EngineHost.SetTouch(0, position, phase);
        EngineHost.Frame();
        return null;
    }
}
