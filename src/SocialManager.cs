/*
 * Opens each social page with Application.OpenURL, using the URL set on this component; Instance
 * holds whichever SocialManager woke last.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour
{
    public static SocialManager Instance;

    [SerializeField] private string _facebookUrl;
    [SerializeField] private string _twitterUrl;
    [SerializeField] private string _youtubeUrl;

    private void Awake()
    {
        Instance = this;
    }

    public void OpenFacebookPage() => Application.OpenURL(_facebookUrl);

    public void OpenTwitterPage() => Application.OpenURL(_twitterUrl);

    public void OpenYoutubePage() => Application.OpenURL(_youtubeUrl);
}
