/*
 * Holds the player's name and raises OnChange when Change sets it. ILoadable marks components that
 * pull their state from SaveManager through Load.
 */
using UnityEngine;
using System;


public class Name : MonoBehaviour, ILoadable {
    public event Action<string> OnChange;

    public string Text { get; private set; }

    private void Awake() {
        // The empty handler lets Change raise the event without a null check.
        OnChange += (string name) => { };
    }

    public void Change(string name) {
        Text = name;
        OnChange(Text);
    }

    public override string ToString() {
        return Text;
    }

    public void Load() {
        // Sets the name without raising OnChange.
        Text = SaveManager.Instance.Name;
    }
}

public interface ILoadable {
    void Load();
}
