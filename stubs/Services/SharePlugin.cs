// Stand-in for the native share sheet plugin: nothing is shared, the request is written to the log (plain C#; the device is not here).
using UnityEngine;

namespace Utils
{
    public static class SharePlugin
    {
        public static void NativeShare(string subject, string text, Texture2D image) =>
            Debug.Log("Share: subject \"" + subject + "\", text \"" + text + "\", " + (image ? "image " + image.width + "x" + image.height : "no image"));
    }
}
