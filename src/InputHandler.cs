using System;
using System.Collections.Generic;
using UnityEngine;

// The player's input: the sticks of the scene, summed, and the fingers on the screen.
public static class InputHandler
{
    private static readonly List<Stick> _sticks = new List<Stick>();

    // Sticks of an unloaded scene are destroyed; they are dropped when the next one registers.
    public static void AddStick(Stick stick)
    {
        _sticks.RemoveAll(registered => !registered);
        if (!_sticks.Contains(stick))
            _sticks.Add(stick);
    }

    // True while a finger is on the screen; a finger lifted this frame no longer counts.
    public static bool GetTouch()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                return true;
        }
        return false;
    }

    // Disabled or destroyed sticks give nothing.
    public static Vector2 Get2DInput()
    {
        Vector2 input = Vector2.zero;
        foreach (Stick stick in _sticks)
        {
            if (stick && stick.isActiveAndEnabled)
                input += new Vector2(stick.GetHorizontal(), stick.GetVertical());
        }
        return input;
    }

    public static float GetHorizontal()
    {
        return Get2DInput().x;
    }

    public static Vector2 GetTouchPosition(int fingerId)
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.fingerId == fingerId)
                return touch.position;
        }
        throw new ArgumentException("No finger " + fingerId + " on the screen.");
    }
}
