/*
 * Singleton that gathers the player's stat components from the same GameObject and exposes them to
 * other scripts through Player.Instance.
 */
using UnityEngine;

[RequireComponent(typeof(Level), typeof(Experience), typeof(Money))]
[RequireComponent(typeof(Name), typeof(KillCount), typeof(WeaponUseRate))]
public class Player : MonoBehaviour {
    public static Player Instance;


    [HideInInspector]
    public Name Name;
    [HideInInspector]
    public Level Level;
    [HideInInspector]
    public Experience Experience;
    [HideInInspector]
    public Money Money;
    [HideInInspector]
    public KillCount KillCount;
    [HideInInspector]
    public WeaponUseRate WeaponUseRate;

    /// <summary>
    /// RequireComponent guarantees each component exists, so these lookups are not null. Scripts
    /// such as the money and name texts read them in Start, after this Awake has filled them.
    /// </summary>
    private void Awake() {
        Instance = this;

        Level = GetComponent<Level>();
        Name = GetComponent<Name>();
        Experience = GetComponent<Experience>();
        Money = GetComponent<Money>();
        KillCount = GetComponent<KillCount>();
        WeaponUseRate = GetComponent<WeaponUseRate>();
    }
}
