// The drone's health: its maximum is the saved drone's armour at its current level.
public class UAVHealth : HealthSystem.Health, ILoadable
{
    public void Load()
    {
        // Refilled too, so the drone starts at full armour whether this loads before or after Awake.
        _maxHealth = SaveManager.Instance.SavedDrone.Armor.Amount;
        _currentHealth = _maxHealth;
    }
}
