/*
 * On click, tells TPSManager to end the flyover scene without waiting out the rest of its dialogue
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class TPSStartGameButton : ButtonComponent
{
    [SerializeField] SFXSource _startMissionSound;
    protected override void OnClick()
    {
        TPSManager.Instance.FinishScene();
    }
}
