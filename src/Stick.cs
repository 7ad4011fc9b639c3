/*
 * Base for input sources. Each one registers with InputHandler in Awake and reports its axes from
 * GetInput.
 */
using UnityEngine;


public abstract class Stick : MonoBehaviour {
    protected abstract Vector2 GetInput();

    /// <summary>
    /// A subclass that overrides Awake must call base to stay registered.
    /// </summary>
    protected virtual void Awake() {
        InputHandler.AddStick(this);
    }

    public float GetHorizontal() {
        return GetInput().x;
    }

    public float GetVertical() {
        return GetInput().y;
    }
}
