/*
 * Shows the player's level and updates it each time the experience bar completes a level fill,
 * playing a scale pulse driven by ScaleCurve. A new level-up stops any running pulse and restarts
 * it, so pulses never stack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelText : TextComponent
{
    public ExperienceBar ExperienceBar;
    public AnimationCurve ScaleCurve;
    private Coroutine _scaleCoroutine;
    private bool _initialized;
    /// <summary>
    /// When set, a "Level " prefix is added, so level 5 shows as "Level 5" instead of "5".
    /// </summary>
    [SerializeField] private bool _hasText = false;

    void Start()
    {
        Init();
    }

    public void Init()
    {
        if (_initialized) {
            return;
        }
        SetText(Text(Player.Instance.Level.Amount));
        ExperienceBar.OnBarLevelUp += (int level) => OnLevelUp(level);
        _initialized = true;
    }
    private void OnLevelUp(int level)
    {
        SetText(Text(level));
        if (_scaleCoroutine != null)
        {
            StopCoroutine(_scaleCoroutine);
        }
        _scaleCoroutine = StartCoroutine(ScaleCoroutine());
    }

    private IEnumerator ScaleCoroutine()
    {
        float timer = 0f;
        while (timer < 1)
        {
            // Multiplying by 3 makes the pulse last about a third of a second.
            timer += Time.deltaTime * 3;
            transform.localScale = Vector3.one * ScaleCurve.Evaluate(timer);
            yield return null;
        }
        // Ends at unit scale whatever the curve gives at the final timer value.
        transform.localScale = Vector3.one;
        yield return null;
    }

    private string Text(int level)
    {
        return $"{(_hasText ? "Level " : "")}{level}";
    }
}
