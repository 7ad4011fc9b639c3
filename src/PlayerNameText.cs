/*
 * Shows the player's name, follows later name changes, and opens the name editing panel at start
 * when the name is empty.
 */
using UnityEngine;

public class PlayerNameText : TextComponent {
    [SerializeField]
    private EditNamePanel _editNamePanel;


    private void Start() {
        SetText(Player.Instance.Name.ToString());
        Player.Instance.Name.OnChange += (string name) => OnChange(name);

        if(Player.Instance.Name.ToString() == "") {
            _editNamePanel.Activate(true);
        }
    }

    private void OnChange(string name) {
        SetText(name);
    }
}
