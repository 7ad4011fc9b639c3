/*
 * Animates an Image fill toward the player's experience percent, playing one full fill for each
 * level gained before settling on the new percent. Init subscribes to the experience percent
 * event, which adds levels to a queue and sets the target. Update works through the queued levels
 * one at a time and raises OnBarLevelUp with a level count that starts from the saved start level.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExperienceBar : MonoBehaviour
{
    private Image _image;
    private int _currentLevel;
    private int _remainingLevels;
    private float _currentPercent;
    private float _targetPercent;
    /// <summary>
    /// The lerp factor scales with frame time; at 60 fps it is about 0.17 per frame.
    /// </summary>
    private float Speed => Time.deltaTime * 10;
    private bool _initialized;

    public event System.Action<int> OnBarLevelUp;

    void Start()
    {
        Init();
    }

    public void Init()
    {
        // The guard lets another component call Init before Start without subscribing twice.
        if (_initialized) {
            return;
        }
        OnBarLevelUp += (int level) => { };
        _image = GetComponent<Image>();
        Player.Instance.Experience.OnPercentChange += (float percent, int levelCount) => OnPercentChange(percent, levelCount);
        _currentLevel = Player.Instance.Level.StartLevel;
        _targetPercent = Player.Instance.Experience.Percent;
        _initialized = true;
    }

    void Update()
    {
        if (_remainingLevels > 0)
        {
            _currentPercent = Mathf.Lerp(_currentPercent, 1f, Speed);
            // A lerp toward 1 only approaches it, so a 0.01 margin ends each fill, and the bar
            // then restarts from zero.
            if (1f - _currentPercent < 0.01f)
            {
                _remainingLevels--;
                _currentLevel++;
                _currentPercent = 0f;
                OnBarLevelUp(_currentLevel);
            }
        }
        else
        {
            _currentPercent = Mathf.Lerp(_currentPercent, _targetPercent, Speed);
        }
        _image.fillAmount = _currentPercent;
    }

    private void OnPercentChange(float percent, int levelCount)
    {
        _remainingLevels += levelCount;
        _targetPercent = percent;
    }
}
