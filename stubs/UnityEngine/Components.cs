// Stand-in for the Unity engine (UnityEngine): renderers, cameras, GUI elements, audio and animation.
// They hold their values; nothing is drawn or played. A clip plays for the length the host gives it; playing an
// animation clip stops the clips on its layer only, or every clip with PlayMode.StopAll.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width = 64, height = 64;
        public Texture() { name = "Texture"; }
    }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>Host: a blank placeholder texture with a name, for missing art.</summary>
        public Texture2D(string name) { this.name = name; }
    }


    public class Shader : Object { public bool isSupported = true; }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Shader shader = new Shader();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Material() { }
        public Material(Material source)
        {
            name = source.name; color = source.color; mainTexture = source.mainTexture; shader = source.shader;
            mainTextureOffset = source.mainTextureOffset;
            foreach (var p in source.offsets) offsets[p.Key] = p.Value;
        }
        public void SetTextureOffset(string prop, Vector2 offset) { if (prop == "_MainTex") mainTextureOffset = offset; else offsets[prop] = offset; }
        /// <summary>
        /// Properties other than _Color are dropped in this stub, while Unity's Material stores a
        /// colour under any property name.
        /// </summary>
        public void SetColor(string prop, Color c) { if (prop == "_Color") color = c; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared = new Material();
        public Material sharedMaterial { get => shared; set => shared = value; }
        /// <summary>
        /// Gives the same object as sharedMaterial, unlike Unity, where reading material first
        /// gives this renderer its own copy of the shared material. A colour set through material
        /// here also changes every other renderer holding that Material object.
        /// </summary>
        public Material material { get => shared; set => shared = value; }
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        internal override void AfterClone() { shared = new Material(shared); }
    }
    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5, fieldOfView = 60, nearClipPlane = 0.3f;
        public bool orthographic = true;
        public static Camera main => Engine.SceneObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
        float? fixedAspect;
        public float aspect { get => fixedAspect ?? (float)Screen.width / Screen.height; set => fixedAspect = value; }
        public DepthTextureMode depthTextureMode;

        float HalfHeight(float distance) => orthographic ? orthographicSize : distance * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = HalfHeight(p.z);
            Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * h * aspect, (p.y / Screen.height * 2 - 1) * h, p.z);
            return transform.position + transform.rotation * local;
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            return new Ray(near, orthographic ? transform.forward : (near - transform.position).normalized);
        }
    }

    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

    public class GUIElement : Behaviour
    {
        public virtual Rect GetScreenRect() => new Rect(transform.position.x * Screen.width, transform.position.y * Screen.height, 0, 0);
        public bool HitTest(Vector3 screenPosition) => enabled && gameObject.activeInHierarchy && GetScreenRect().Contains(screenPosition);
        public bool HitTest(Vector3 screenPosition, Camera camera) => HitTest(screenPosition);
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        public override Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            float w = s.x * Screen.width, h = s.y * Screen.height;
            return new Rect(p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
        }
    }


    public class GUIText : GUIElement
    {
        public string text = "";
        public Color color = Color.white;
        public Material material = new Material();
        internal override void AfterClone() { material = new Material(material); }
    }

    public class GUILayer : Behaviour
    {
        /// <summary>The front-most GUI element under the screen point.</summary>
        public GUIElement HitTest(Vector3 screenPosition) =>
            Engine.SceneObjects().SelectMany(g => g.GetComponents<GUIElement>()).Where(e => e.HitTest(screenPosition))
                  .OrderByDescending(e => e.transform.position.z).FirstOrDefault();
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
        public float length;
        /// <summary>Host: a silent placeholder clip.</summary>
        public AudioClip(string name = "clip", float length = 0) { this.name = name; this.length = length; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class AudioSource : Behaviour, IAnimated
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, time;
        public bool loop;
        bool playing;
        /// <summary>Host: every clip this source was asked to play, in order.</summary>
        public readonly List<AudioClip> Played = new List<AudioClip>();
        public bool isPlaying => playing;
        public void Play() { playing = clip != null && (clip.length > 0 || loop); time = 0; Played.Add(clip); }
        /// <summary>
        /// Only records the clip. Nothing plays and isPlaying is left as it was, whereas Unity
        /// plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip c) => Played.Add(c);
        public void PlayOneShot(AudioClip c, float volumeScale) => Played.Add(c);
        public float maxDistance = 500;
        /// <summary>
        /// An empty body in this stub. Unity plays the clip from a temporary object at the
        /// position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
        public void Stop() => playing = false;
        void IAnimated.Advance(float dt)
        {
            if (!playing) return;
            time += dt;
            if (!loop && time >= clip.length) playing = false;
        }
        internal override void AfterClone() { Played.Clear(); }
    }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class AnimationClip : Object { }

    public class AnimationState
    {
        public string name;
        /// <summary>The clip's length in seconds; the host sets it (0 by default: the clip ends at once).</summary>
        public float length;
        public float speed = 1, time;
        public int layer;
        public bool enabled;
        public WrapMode wrapMode;
        internal AnimationState Copy() => (AnimationState)MemberwiseClone();
    }

    public class Animation : Behaviour, IAnimated, System.Collections.IEnumerable
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        public WrapMode wrapMode;

        public AnimationState this[string name]
        {
            get
            {
                // An unknown name creates a new state here, where Unity's indexer gives null. For
                // the same reason, Play returns true for any name, even one never added.
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name, wrapMode = wrapMode };
                return s;
            }
        }
        /// <summary>Host: adds a clip of the given length.</summary>
        public void AddClip(string name, float length) => this[name].length = length;

        bool Runs(AnimationState s)
        {
            WrapMode m = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
            return s.enabled && (m == WrapMode.Loop || m == WrapMode.PingPong || m == WrapMode.ClampForever || (s.speed < 0 ? s.time > 0 : s.time < s.length));
        }
        public bool isPlaying => states.Values.Any(Runs);
        public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && Runs(s);
        public bool Play() => clip != null && Play(clip.name);
        public bool Play(string name) => Play(name, PlayMode.StopSameLayer);
        /// <summary>Stops the clips on the clip's layer (every clip with StopAll), then plays it.</summary>
        public bool Play(string name, PlayMode mode)
        {
            var st = this[name];
            foreach (var s in states.Values) if (mode == PlayMode.StopAll || s.layer == st.layer) s.enabled = false;
            st.enabled = true;
            return true;
        }
        public void Stop() { foreach (var s in states.Values) { s.enabled = false; s.time = 0; } }
        public void Stop(string name) { var s = this[name]; s.enabled = false; s.time = 0; }
        public System.Collections.IEnumerator GetEnumerator() => states.Values.ToList().GetEnumerator();
        void IAnimated.Advance(float dt)
        {
            foreach (var s in states.Values)
                if (s.enabled) { s.time += dt * s.speed; if (!Runs(s)) { s.enabled = false; s.time = 0; } }
        }
        internal override void AfterClone() { states = states.ToDictionary(p => p.Key, p => p.Value.Copy()); }
    }

    public class Animator : Behaviour
    {
        /// <summary>Host: the state last played.</summary>
        public string State;
        /// <summary>
        /// Only stores the state name. The layer and normalizedTime arguments are ignored, and
        /// nothing is evaluated as Unity's Animator would.
        /// </summary>
        public void Play(string state, int layer, float normalizedTime) => State = state;
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public float minSize, maxSize;
    }
    public class ParticleRenderer : Renderer
    {
        public float maxParticleSize;
    }
}
