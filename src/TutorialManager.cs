using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tutorial loadout, and the end of the tutorial once the drone has fired as many different
/// weapons as the loadout has.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    public static TutorialManager Instance;

    public event Action OnTutorialComplete;

    [SerializeField] private TutorialData _tutorialData;

    private readonly HashSet<WeaponData> _firedWeapons = new HashSet<WeaponData>();
    private bool _completed;

    public CannonData TutorialCannon => _tutorialData.CannonData;
    public MissileData TutorialMissile => _tutorialData.MissileData;
    public BombData TutorialBomb => _tutorialData.BombData;
    public int TutorialWeaponCount => _tutorialData.WeaponCount;

    private void Awake()
    {
        Instance = this;
        OnTutorialComplete += () => { };
    }

    private void Start()
    {
        if (UAV.Instance)
        {
            UAV.Instance.OnWeaponFire += WeaponFired;
        }
    }

    private void WeaponFired(IDroneWeapon weapon)
    {
        if (_completed) return;

        _firedWeapons.Add(weapon.WeaponData);
        if (_firedWeapons.Count >= TutorialWeaponCount)
        {
            _completed = true;
            OnTutorialComplete();
        }
    }
}
