using System.Collections;
using UnityEngine;

// Plays each clip with its subtitle, then a gap; TPSManager times the intro with the same gap.
[RequireComponent(typeof(AudioSource))]
public class VoiceDialogueList : MonoBehaviour
{
    public const float Gap = 0.75f;

    public TextClipTuple[] _textClipTuples;
    [SerializeField] private LocalizedText _subtitle;

    private AudioSource _audioSource;
    private Coroutine _showCoroutine;

    private void Awake()
    {
        _audioSource = GetComponent<AudioSource>();
    }

    private void Start()
    {
        _showCoroutine = StartCoroutine(ShowCoroutine());
    }

    private IEnumerator ShowCoroutine()
    {
        foreach (TextClipTuple tuple in _textClipTuples)
        {
            _subtitle.gameObject.SetActive(true);
            _subtitle.SetMultiLanguageText(tuple.Text);
            _audioSource.clip = tuple.Clip;
            _audioSource.Play();
            yield return new WaitForSeconds(tuple.Clip.length);
            _subtitle.gameObject.SetActive(false);
            yield return new WaitForSeconds(Gap);
        }
        _showCoroutine = null;
    }

    // Called every frame once the dialogue time is over, so it must be safe to repeat.
    public void StopShowing()
    {
        if (_showCoroutine != null)
        {
            StopCoroutine(_showCoroutine);
            _showCoroutine = null;
        }
        _audioSource.Stop();
        _subtitle.gameObject.SetActive(false);
    }
}
