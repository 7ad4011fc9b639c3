// Stand-in for Unity's rendering types (Renderer, Material, Shader, Sprite, Texture2D, ScreenCapture, ParticleSystem, Animator) and the NoiseAndScratches image effect: they keep their state, nothing is drawn (plain C#; Unity is not here).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> _byName = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            // Any name gives a shader, made on first request and made again if destroyed; Unity's
            // Shader.Find returns null for a shader it does not have.
            if (!_byName.TryGetValue(name, out Shader shader) || !shader) _byName[name] = shader = new Shader { name = name };
            return shader;
        }
    }

    public class Material : Object
    {
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            color = source.color;
        }
    }

    public class Renderer : Component
    {
        private Material _shared;
        [System.NonSerialized] private bool _instanced;

        public bool enabled { get; set; } = true;
        public int lightmapIndex { get; set; } = -1;

        public Material sharedMaterial
        {
            get => _shared;
            set { _shared = value; _instanced = false; }
        }

        public Material material
        {
            get
            {
                if (_shared && !_instanced)
                {
                    _shared = new Material(_shared) { name = _shared.name + " (Instance)" };
                    _instanced = true;
                }
                return _shared;
            }
            set => sharedMaterial = value;
        }

        // What the screen shows of it: its material, its shader unless the standard one, a colour but white.
        internal override string Describe() => enabled && _shared
            ? "material " + _shared.name + (_shared.shader && _shared.shader.name != "Standard" ? ", shader " + _shared.shader.name : "") + UI.Graphic.ColorPart(_shared.color)
            : null;
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        /// <summary>
        /// Holds two points and has no positionCount, so an index above 1 throws here; Unity's
        /// LineRenderer holds as many as positionCount sets.
        /// </summary>
        private Vector3[] _positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => _positions[index] = position;
    }

    public class Sprite : Object { }

    public class Texture2D : Object
    {
        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public static class ScreenCapture
    {
        /// <summary>
        /// An empty texture the size of the Screen values; Unity's copies the pixels of the
        /// rendered frame.
        /// </summary>
        public static Texture2D CaptureScreenshotAsTexture() => new Texture2D(Screen.width, Screen.height) { name = "Screenshot" };
    }

    public class ParticleSystem : Component
    {
        [field: System.NonSerialized] public bool isPlaying { get; private set; }

        public void Play()
        {
            foreach (ParticleSystem system in GetComponentsInChildren<ParticleSystem>(true)) system.isPlaying = true;
        }

        public void Stop()
        {
            foreach (ParticleSystem system in GetComponentsInChildren<ParticleSystem>(true)) system.isPlaying = false;
        }

        // What the screen shows of it: whether it plays.
        internal override string Describe() => isPlaying ? "particles playing" : null;
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class Animator : Behaviour
    {
        [System.NonSerialized] private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetBool(string name, bool value) => _bools[name] = value;

        // What the screen shows of it: the poses that are on (the parameters set true).
        internal override string Describe()
        {
            var on = new List<string>();
            foreach (var pair in _bools) if (pair.Value) on.Add(pair.Key);
            return enabled && on.Count > 0 ? "pose " + string.Join(", ", on) : null;
        }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class NoiseAndScratches : UnityEngine.Behaviour
    {
        internal override string Describe() => enabled ? "noise and scratches" : null;
    }
}
