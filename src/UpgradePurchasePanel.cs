/*
 * Shows a confirmation panel for buying an upgrade, then plays a staged purchase animation. PopUp
 * fills the panel from a LoadoutData and an Upgradable and keeps the upgradable for Accept. The
 * cancel button hides the panel. The accept button spends the price and, if that succeeds,
 * upgrades and starts the animation coroutine. The coroutine copies the sprite, texts and bar
 * fills that PopUp set, so PopUp must run before Accept.
 */
using System.Collections;
using RTLTMPro;
using UnityEngine;
using UnityEngine.UI;

public class UpgradePurchasePanel : MonoBehaviour
{
    [SerializeField] private RTLTextMeshPro _nameText;
    [SerializeField] private RTLTextMeshPro _priceText;
    /// <summary>
    /// These buttons are not serialized: Init takes them by child order, including inactive
    /// children, with the first Button as cancel and the second as accept.
    /// </summary>
    private Button _cancelButton;
    private Button _acceptButton;
    [SerializeField] private Image _upgradableImage;
    [SerializeField] private Image _loadoutImage;
    [SerializeField] private Image _prevBar;
    [SerializeField] private Image _nextBar;

    [SerializeField] private Transform _upgradeAnimationBackground;
    [SerializeField] private Transform _upgradeAnimationPanel;
    [SerializeField] private LocalizedText _upgradableAnimationNameText;
    [SerializeField] private Image _upgradableAnimationImage;
    [SerializeField] private RTLTextMeshPro _animationPrevText;
    [SerializeField] private RTLTextMeshPro _animationNextText;
    [SerializeField] private Image _whiteAnimationBar;
    [SerializeField] private Image _prevAnimationBar;
    [SerializeField] private Image _nextAnimationBar;

    [SerializeField] private LocalizedText _upgradableNameText;
    [SerializeField] private RTLTextMeshPro _prevText;
    [SerializeField] private RTLTextMeshPro _nextText;

    [SerializeField] private SFXSource _hammerSound;
    [SerializeField] private SFXSource _screwSound;
    [SerializeField] private SFXSource _purchaseSound;
    
    /// <summary>
    /// Guards Init so each button listener is added once, whether Awake or PopUp calls it first.
    /// </summary>
    private bool _initialized;
    private Upgradable _upgradable;

    [SerializeField] private Transform _insufficientFundsPanel;

    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// Returns true only on its first call; later calls do nothing and return false. PopUp calls it
    /// before activating the object, and this flag turns any Awake call triggered by that
    /// activation into a no-op.
    /// </summary>
    private bool Init()
    {
        if (_initialized)
        {
            return false;
        }
        _initialized = true;
        _cancelButton = GetComponentsInChildren<Button>(true)[0];
        _acceptButton = GetComponentsInChildren<Button>(true)[1];
        _cancelButton.onClick.AddListener(() => ClosePanel());
        _acceptButton.onClick.AddListener(() => Accept());
        

        return true;
    }

    private void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }

    private void Accept()
    {
        // If Spend returns false, nothing is upgraded, the insufficient-funds panel is shown, and
        // this panel stays open.
        if (!Player.Instance.Money.Spend(_upgradable.Price))
        {
            _insufficientFundsPanel.gameObject.SetActive(true);
            return;
        }
        // Upgrade runs before the animation, but the animation shows the texts and bar fills that
        // PopUp captured earlier.
        _upgradable.Upgrade();
        StartCoroutine(UpgradeAnimationCoroutine());
    }

    public void PopUp(LoadoutData type, Upgradable upgradable)
    {
        Init();
        this.gameObject.SetActive(true);
        _upgradable = upgradable;

        _upgradableImage.sprite = UpgradeManager.Instance.IconDictionary[upgradable.Type].Icon;

        _nameText.text = type.Name;
        _priceText.text = upgradable.Price.ToString("N0");
        _loadoutImage.sprite = type.Sprite;
        _prevText.text = upgradable.PrevAmount.ToString();
        _nextText.text = upgradable.NextAmount.ToString();
        // Each bar shows its amount as a fraction of Max; the coroutine later animates from the
        // prev fill to the next fill.
        _prevBar.fillAmount = upgradable.PrevAmount / upgradable.Max;
        _nextBar.fillAmount = upgradable.NextAmount / upgradable.Max;
        _upgradableNameText.SetMultiLanguageText(UpgradeManager.Instance.IconDictionary[upgradable.Type].MultiLanguageName);
    }

    private IEnumerator UpgradeAnimationCoroutine()
    {
        // Sets every Image in the animation panel back to opaque white, undoing the fade-out of a
        // previous run; the same array is faded at the end.
        Image[] images = _upgradeAnimationPanel.GetComponentsInChildren<Image>();
        foreach (var entry in images)
        {
            entry.color = Color.white;
        }

        // The white flash bar starts fully transparent and is pulsed in and out after the fill
        // animation.
        _whiteAnimationBar.color = new Color(1, 1, 1, 0);
        float timer = _prevAnimationBar.fillAmount;
        _prevAnimationBar.fillAmount = _prevBar.fillAmount;
        _nextAnimationBar.fillAmount = _nextBar.fillAmount;
        
    
        _upgradeAnimationBackground.gameObject.SetActive(true);
        _upgradeAnimationPanel.gameObject.SetActive(true);

        _upgradableAnimationImage.sprite = _upgradableImage.sprite;
        _upgradableAnimationNameText.SetMultiLanguageText(UpgradeManager.Instance.IconDictionary[_upgradable.Type].MultiLanguageName);
        _animationPrevText.text = _prevText.text;
        _animationNextText.text = _nextText.text;
        _purchaseSound.Play();
        // The first phase lasts as long as the purchase clip. The scale lerps from 2 to 1 with t
        // equal to elapsed time times 2, so it settles at half the clip: a 1 s clip reaches normal
        // size at 0.5 s and holds there.
        timer = _purchaseSound.GetComponent<AudioSource>().clip.length;
        _upgradeAnimationPanel.localScale = Vector3.one * 2;
        Vector3 startScale = _upgradeAnimationPanel.localScale;
        while (timer > 0)
        {
            timer -= Time.deltaTime;
            _upgradeAnimationPanel.localScale = Vector3.Lerp(startScale, Vector3.one, (_purchaseSound.GetComponent<AudioSource>().clip.length - timer) * 2);
            yield return null;
        }
        _screwSound.Play();
        _upgradeAnimationPanel.localScale = Vector3.one;
        // Each frame moves the prev fill a deltaTime*3 fraction of the remaining gap toward the
        // next fill, about 5% per frame at 60 fps. The loop stops within 0.01, and the lines after
        // it snap the fill exactly.
        while (Mathf.Abs(_prevAnimationBar.fillAmount - _nextAnimationBar.fillAmount) > 0.01f)
        {
            _whiteAnimationBar.fillAmount = Mathf.Lerp(_prevAnimationBar.fillAmount, _nextAnimationBar.fillAmount, Time.deltaTime * 3);
            _prevAnimationBar.fillAmount = Mathf.Lerp(_prevAnimationBar.fillAmount, _nextAnimationBar.fillAmount, Time.deltaTime * 3);
            yield return null;
        }

        _whiteAnimationBar.fillAmount = _nextAnimationBar.fillAmount;
        _prevAnimationBar.fillAmount = _nextAnimationBar.fillAmount;
        _hammerSound.Play();
        // Flash: alpha rises toward 1 at rate deltaTime*5 until it passes 0.5, then falls at rate
        // deltaTime*8 until it drops below 0.01.
        while (Mathf.Abs(_whiteAnimationBar.color.a) < 0.5f)
        {
            _whiteAnimationBar.color = Color.Lerp(_whiteAnimationBar.color, Color.white, Time.deltaTime * 5);
            yield return null;
        }
        while (Mathf.Abs(_whiteAnimationBar.color.a) > 0.01f)
        {
            _whiteAnimationBar.color = Color.Lerp(_whiteAnimationBar.color, new Color(1, 1, 1, 0), Time.deltaTime * 8);
            yield return null;
        }
        startScale = _upgradeAnimationPanel.localScale;
        // Final 0.25 s: t equals elapsed time times 4, so the panel grows to 1.5 while every image
        // fades to transparent.
        timer = 0.25f;
        while (timer > 0)
        {
            _upgradeAnimationPanel.localScale = Vector3.Lerp(startScale, Vector3.one * 1.5f, (0.25f - timer) * 4);
            foreach (var entry in images)
            {
                entry.color = Color.Lerp(Color.white, new Color(1, 1, 1, 0), (0.25f - timer) * 4);
            }
            _whiteAnimationBar.color = new Color(1, 1, 1, 0);
            timer -= Time.deltaTime;
            yield return null;
        }
        // ClosePanel deactivates this object, which also ends this coroutine.
        _upgradeAnimationBackground.gameObject.SetActive(false);
        _upgradeAnimationPanel.gameObject.SetActive(false);
        ClosePanel();
        yield return null;
    }
}
