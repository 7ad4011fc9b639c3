using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

// The mission's HUD: the crosshair, the fire button (held), a button per drone weapon (not
// interactable for a weapon the drone's slots leave out) and the thermal button; and the missile
// canvas, whose markers follow the enemy missiles and launchers.
public static class MissionHud
{
    private static GameObject _missileMarker;

    public static void RegisterPrefabs()
    {
        _missileMarker = EngineHost.CreatePrefab("MissileMarker");
        _missileMarker.AddComponent<Image>().sprite = Sprite("MissileMarker");
        Add<ScreenPin>(_missileMarker, "_label", Label(_missileMarker, "At"));
    }

    // weapons: the cannon, the missile launcher and the bomb launcher.
    public static void Build(MissionScene.Parts parts, VisionManager vision, Weapon[] weapons)
    {
        var canvas = parts.Canvas;
        Image(canvas, "Crosshair", "Crosshair");
        Add<FireButton>(Image(canvas, "Fire", "FireButton").gameObject);
        var bar = UI("Weapons", canvas);
        foreach (var weapon in weapons) Add<WeaponButton>(Button(bar, weapon.name), "_weapon", weapon);
        Button(canvas, "Thermal").GetComponent<Button>().onClick.AddListener(vision.ToggleThermals);
    }

    // Before the units: an enemy launcher joins it as it wakes.
    public static void MissileCanvas() => Add<MissileCanvas>(UI("MissileCanvas", null), "_markerPrefab", _missileMarker);
}

// The host's eye on a marker: its label shows where on the screen (in pixels from the bottom left) the
// marker is drawn, so a player at the console can tap it.
public class ScreenPin : MonoBehaviour
{
    [SerializeField] private TMP_Text _label = null;

    private void LateUpdate()
    {
        var point = transform.position;
        _label.text = Mathf.RoundToInt(point.x) + " " + Mathf.RoundToInt(point.y);
    }
}
