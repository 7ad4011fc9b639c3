/*
 * Displays the player's money and counts smoothly toward each new amount instead of jumping.
 */
using UnityEngine;

public class MoneyText : TextComponent {
    private int _targetMoney;
    private float _currentMoney;


    private void Start() {
        // Starting at the current amount keeps the display from counting up from zero.
        SetText(Player.Instance.Money.Amount.ToString("N0"));
        _targetMoney = Player.Instance.Money.Amount;
        _currentMoney = _targetMoney;
        Player.Instance.Money.OnChange += (int amount) => OnChange(amount);
    }

    private void Update() {
        // The factor is deltaTime times 20. At 60 fps about a third of the gap closes each frame,
        // so a change from 1000 to 2000 first shows about 1333.
        _currentMoney = Mathf.Lerp(_currentMoney, _targetMoney, Time.deltaTime * 20);
        SetText(Mathf.RoundToInt(_currentMoney).ToString("N0"));
    }

    private void OnChange(int amount) {
        _targetMoney = amount;
    }

}
