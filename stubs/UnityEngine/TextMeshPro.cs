// Stand-in for the TextMeshPro package (TMPro) and the RTL TextMeshPro package (RTLTMPro) (plain C#; Unity is not here).
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject { }

    public abstract class TMP_Text : Graphic
    {
        public string text { get; set; } = "";
        public TMP_FontAsset font { get; set; }

        internal override string Describe() => enabled ? "text \"" + text + "\"" + ColorPart(color) : null;
    }

    public class TMP_InputField : Selectable
    {
        private string _text = "";

        public TMP_Text textComponent { get; set; }

        public string text
        {
            get => _text;
            set
            {
                _text = value ?? "";
                if (textComponent) textComponent.text = _text;
            }
        }

        internal override string Describe() => enabled ? "input \"" + _text + "\"" : null;
    }
}

namespace RTLTMPro
{
    /// <summary>
    /// In RTLTMPro this component reshapes and reorders right-to-left text such as Arabic before it
    /// is shown; this stub adds nothing to TMP_Text, so its text stays exactly as it was set.
    /// </summary>
    public class RTLTextMeshPro : TMPro.TMP_Text { }
}
