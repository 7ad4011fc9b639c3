/*
 * Swaps a label between a start-mission text on the Hangar tab and a next text on the Missions tab
 * whenever TabManager switches tabs.
 */
using UnityEngine;
using RTLTMPro;
using Utils;


[RequireComponent(typeof(LocalizedText))]
public class StartMissionText : MonoBehaviour {
    private LocalizedText _text;
    [SerializeField]
    private MultiLanguageText _next;
    [SerializeField]
    private MultiLanguageText _startMission;


    private void Start() {
        _text = GetComponent<LocalizedText>();

        // Subscribing in Start misses the switch TabManager makes in its own Awake, so the label
        // keeps its initial text until the next switch.
        TabManager.Instance.OnSwitchTab += (TabType tab) => SwitchText(tab);
    }

    private void SwitchText(TabType type) {
        switch (type) {
            case TabType.Hangar:
                _text.SetMultiLanguageText(_startMission);
                break;
            case TabType.Missions:
                _text.SetMultiLanguageText(_next);
                break;
        }
    }
}
