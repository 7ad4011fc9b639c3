using System;
using RTLTMPro;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

// Small helpers to build a scene in code: what a Unity scene file holds (objects, components,
// serialized fields, references to assets).
public static class SceneKit
{
    public static GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent) go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static GameObject Make(string name, Transform parent) => Make(name, parent ? parent.gameObject : null);

    // A UI object: it carries a RectTransform.
    public static GameObject UI(string name, GameObject parent)
    {
        var go = Make(name, parent);
        go.AddComponent<RectTransform>();
        return go;
    }

    // A component with its serialized fields, given as name, value, name, value…
    public static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        var component = go.AddComponent<T>();
        Set(component, fields);
        return component;
    }

    public static void Set(object target, string field, object value) => EngineHost.SetField(target, field, value);

    public static void Set(object target, params object[] fields)
    {
        for (var i = 0; i + 1 < fields.Length; i += 2) Set(target, (string)fields[i], fields[i + 1]);
    }

    // A trigger sphere: what a blast, an area or a munition meets units and the ground with.
    public static SphereCollider Trigger(GameObject go, float radius)
    {
        var trigger = go.AddComponent<SphereCollider>();
        trigger.isTrigger = true;
        trigger.radius = radius;
        return trigger;
    }

    public static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    // An asset of the game's data; a missing one is an error of the scene, so it fails the build.
    public static T Asset<T>(string path) where T : UnityEngine.Object =>
        Resources.Load<T>(path) ?? throw new ArgumentException("no " + typeof(T).Name + " asset at Resources/" + path);

    public static MultiLanguageText Words(string path) => Asset<MultiLanguageText>("Data/Texts/" + path);

    // A caption asset that only the scene uses (kept beside the scene, not under Resources).
    public static MultiLanguageText Words(string name, string english, string arabic) => new MultiLanguageText
    {
        name = name,
        texts = new[]
        {
            new LanguageTextTuple { Language = Asset<Language>("Data/Languages/English"), Text = english },
            new LanguageTextTuple { Language = Asset<Language>("Data/Languages/Arabic"), Text = arabic },
        },
    };

    // Art is a blank placeholder with a name.
    public static Sprite Sprite(string name) => new Sprite { name = name };
    public static AudioClip Audio(string name, float length) => new AudioClip { name = name, length = length };
    public static VideoClip Video(string name, float length) => new VideoClip { name = name, length = length };

    // The scene's fonts are the Latin ones: LocalizedText swaps them through the AlphabetFontMatrix.
    public static TMP_FontAsset Font(bool bold = false) => Asset<TMP_FontAsset>(bold ? "Fonts/LatinBold" : "Fonts/LatinRegular");

    public static Image Image(GameObject parent, string name, string sprite = null)
    {
        var image = Add<Image>(UI(name, parent));
        if (sprite != null) image.sprite = Sprite(sprite);
        return image;
    }

    public static Image Bar(GameObject parent, string name, string sprite)
    {
        var image = Image(parent, name, sprite);
        image.type = UnityEngine.UI.Image.Type.Filled;
        image.fillAmount = 0f;
        return image;
    }

    // A text the scripts write to (numbers, names).
    public static RTLTextMeshPro Label(GameObject parent, string name, string text = "", bool bold = false)
    {
        var label = Add<RTLTextMeshPro>(UI(name, parent));
        label.font = Font(bold);
        label.text = text;
        return label;
    }

    // A text shown in the selected language.
    public static LocalizedText Localized(GameObject parent, string name, MultiLanguageText text = null, bool bold = false)
    {
        var label = Label(parent, name, "", bold);
        return Add<LocalizedText>(label.gameObject, "_multiLanguageText", text);
    }

    // A button with its image; its listeners come from the scripts added to it.
    public static GameObject Button(GameObject parent, string name, string sprite = null)
    {
        var go = UI(name, parent);
        var image = Add<Image>(go);
        image.sprite = Sprite(sprite ?? name + "Button");
        Add<Button>(go);
        return go;
    }

    public static GameObject Button(GameObject parent, string name, MultiLanguageText caption, string sprite = null)
    {
        var go = Button(parent, name, sprite);
        Localized(go, "Text", caption);
        return go;
    }

    // A button that plays its sound (SFXSource on the same object).
    public static SFXSource Sound(GameObject go, string clip, float length = 0.3f)
    {
        var sfx = Add<SFXSource>(go);
        var source = go.GetComponent<AudioSource>();
        source.playOnAwake = false;
        source.clip = Audio(clip, length);
        return sfx;
    }
}
