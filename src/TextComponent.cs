using TMPro;
using UnityEngine;

public class TextComponent : MonoBehaviour
{
    private TMP_Text _text;

    protected virtual void Awake()
    {
        FindText();
    }

    // Loaders may set the text before this object's Awake, so the lookup is repeated here.
    protected void SetText(string text)
    {
        FindText();
        _text.text = text;
    }

    private void FindText()
    {
        if (!_text)
        {
            _text = GetComponent<TMP_Text>();
        }
    }
}
