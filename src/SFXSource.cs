/*
 * Plays this object's AudioSource, which is fetched on the first Play call and then cached.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SFXSource : MonoBehaviour
{
    private AudioSource _audioSource;

    public void Play()
    {
        if (!_audioSource)
        {
            _audioSource = GetComponent<AudioSource>();
        }
        _audioSource.Play();
    }
}
