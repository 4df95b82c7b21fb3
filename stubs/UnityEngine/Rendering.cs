// Stand-in for Unity's rendering, animation and audio (UnityEngine): sprites and renderers, textures,
// materials, movies, cameras, Animator, ParticleSystem, TextMesh, the render and quality settings,
// audio clips and sources. Own code, written from how the game's scripts call them: they keep the state
// the code sets and reads (sprite, colour, playing, parameters, camera size and screen/world conversion);
// no picture is drawn and no sound is played.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>How the players of this file compare times: the frame clock adds 1/60 s in floats, so a length
    /// counts as over within a millisecond of its end.</summary>
    static class PlaybackClock
    {
        internal const float Eps = 1e-3f;
    }

    // ---------------------------------------------------------------- assets

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    /// <summary>A sprite: an image of rect pixels at pixelsPerUnit (a placeholder is 100 x 100 px, 1 x 1 world unit), pivot at its centre.</summary>
    public class Sprite : Object
    {
        public Rect rect { get; set; } = new Rect(0, 0, 100, 100);
        public float pixelsPerUnit { get; set; } = 100;
        /// <summary>The sprite's extent in its own space, in world units, around the centre pivot.</summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }
    }

    /// <summary>A video; Play starts it and it stops by itself when duration seconds of game time have passed.</summary>
    public class MovieTexture : Texture
    {
        bool playing;
        float startTime;
        AudioClip sound;

        /// <summary>Length in seconds (a placeholder movie lasts 5 s).</summary>
        public float duration { get; set; } = 5;
        public bool isPlaying { get { return playing && Time.time - startTime < duration - PlaybackClock.Eps; } }
        public void Play() { if (!isPlaying) startTime = Time.time; playing = true; }
        public void Stop() { playing = false; }
        /// <summary>The movie's sound track: unless set, a clip of the movie's name and length.</summary>
        public AudioClip audioClip
        {
            get { return sound ?? (sound = new AudioClip { name = name, length = duration }); }
            set { sound = value; }
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    // ---------------------------------------------------------------- renderers

    /// <summary>What draws an object; its own enabled flag, sorting and material. Bounds in world space.</summary>
    public class Renderer : Component
    {
        Material instance;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Material sharedMaterial { get; set; }
        /// <summary>The renderer's own material (made on first use, as Unity does).</summary>
        public Material material
        {
            get
            {
                if (instance == null)
                    instance = new Material { name = (sharedMaterial != null ? sharedMaterial.name : "Default-Material") + " (Instance)", mainTexture = sharedMaterial != null ? sharedMaterial.mainTexture : null };
                return instance;
            }
            set { instance = value; sharedMaterial = value; }
        }
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }

        /// <summary>The world box of what the renderer shows: the TextMesh text on the object, or a point at its position.</summary>
        public virtual Bounds bounds
        {
            get
            {
                TextMesh t = gameObject.GetComponent<TextMesh>();
                return t != null ? WorldBox(t.LocalSize) : new Bounds(transform.position, Vector3.zero);
            }
        }

        /// <summary>The axis-aligned world box of a local box of the given size centred on the object.</summary>
        internal Bounds WorldBox(Vector2 size)
        {
            Transform t = transform;
            Bounds b = new Bounds(t.TransformPoint(new Vector3(-size.x / 2, -size.y / 2, 0)), Vector3.zero);
            b.Encapsulate(t.TransformPoint(new Vector3(size.x / 2, -size.y / 2, 0)));
            b.Encapsulate(t.TransformPoint(new Vector3(-size.x / 2, size.y / 2, 0)));
            b.Encapsulate(t.TransformPoint(new Vector3(size.x / 2, size.y / 2, 0)));
            return b;
        }
    }

    /// <summary>The renderer of meshes and of TextMesh texts.</summary>
    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }

        /// <summary>The sprite's box, scaled and turned with the object; a point at the position without a sprite.</summary>
        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return new Bounds(transform.position, Vector3.zero);
                Bounds s = sprite.bounds;
                return WorldBox(new Vector2(s.size.x, s.size.y));
            }
        }
    }

    /// <summary>A 3D text: its text and colour. Its size (for the renderer's bounds) is measured from the text.</summary>
    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public float characterSize { get; set; } = 1;
        public int fontSize { get; set; }

        /// <summary>Approximate size of the text in local units: a line is (fontSize or 13) * characterSize / 10 high,
        /// a character half as wide.</summary>
        internal Vector2 LocalSize
        {
            get
            {
                string[] lines = (text ?? "").Split('\n');
                float lineHeight = (fontSize > 0 ? fontSize : 13) * characterSize * 0.1f;
                int longest = lines.Max(l => l.TrimEnd('\r').Length);
                return new Vector2(longest * lineHeight * 0.5f, lines.Length * lineHeight);
            }
        }
    }

    // ---------------------------------------------------------------- camera and settings

    /// <summary>An orthographic camera at its transform's position: it sees 2 * orthographicSize world units high,
    /// as wide as its aspect; its rect is the part of the screen (Screen.width x Screen.height) it draws to.</summary>
    public class Camera : Behaviour
    {
        float? fixedAspect;
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);
        /// <summary>The viewport: the part of the screen the camera draws to, from 0 to 1.</summary>
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Rect pixelRect { get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } }
        public float aspect
        {
            get { Rect p = pixelRect; return fixedAspect ?? (p.height > 0 ? p.width / p.height : 1); }
            set { fixedAspect = value; }
        }

        /// <summary>The first active, enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.SceneObjects())
                {
                    if (g.tag != "MainCamera" || !g.activeInHierarchy) continue;
                    foreach (Camera c in g.GetComponents<Camera>()) if (c.enabled) return c;
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Rect r = pixelRect;
            float h = 2 * orthographicSize, w = h * aspect;
            float u = r.width > 0 ? (p.x - r.x) / r.width : 0.5f;
            float v = r.height > 0 ? (p.y - r.y) / r.height : 0.5f;
            return transform.position + transform.rotation * new Vector3((u - 0.5f) * w, (v - 0.5f) * h, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Rect r = pixelRect;
            float h = 2 * orthographicSize, w = h * aspect;
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float u = w != 0 ? l.x / w + 0.5f : 0.5f;
            float v = h != 0 ? l.y / h + 0.5f : 0.5f;
            return new Vector3(r.x + u * r.width, r.y + v * r.height, l.z);
        }
    }

    public static class RenderSettings
    {
        public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    /// <summary>Low-level drawing: nothing is drawn.</summary>
    public static class GL
    {
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }

    // ---------------------------------------------------------------- animation and effects

    /// <summary>An animator without a state machine: it keeps its parameters and the last state played.
    /// A trigger stays set until ResetTrigger (nothing consumes it).</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, int> ints = new Dictionary<string, int>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        List<string> triggers = new List<string>();
        internal string state = "";

        public float speed { get; set; } = 1;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) ? v : triggers.Contains(name); }
        public void SetTrigger(string name) { if (!triggers.Contains(name)) triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
        public void Play(string stateName) { state = stateName; }
        public void Play(string stateName, int layer) { state = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
    }

    /// <summary>A particle effect: playing from Play (or from becoming active, with playOnAwake) for duration
    /// seconds of game time, or until Stop if it loops; stopping ends a loop after its current cycle.</summary>
    public class ParticleSystem : Behaviour
    {
        bool playing, looping;
        float startTime;

        public float duration { get; set; } = 1;
        public bool playOnAwake { get; set; } = true;
        /// <summary>Start rotation of new particles, in radians.</summary>
        public float startRotation { get; set; }
        public bool loop
        {
            get { return looping; }
            set
            {
                if (looping && !value && playing && duration > 0)
                {
                    // the current cycle ends as usual
                    float done = Time.time - startTime;
                    startTime += (float)Math.Floor(done / duration) * duration;
                }
                looping = value;
            }
        }

        public bool isPlaying { get { return playing && (looping || Time.time - startTime < duration - PlaybackClock.Eps); } }
        public bool isStopped { get { return !isPlaying; } }
        /// <summary>Whether it (or, withChildren, one of its child systems) still plays.</summary>
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren) { return isPlaying || withChildren && Children().Any(p => p.isPlaying); }

        void OnEnable() { if (playOnAwake) Play(false); }
        void OnDisable() { playing = false; }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            if (!isPlaying) { startTime = Time.time; playing = true; }
            if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false);
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren)
        {
            playing = false;
            if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false);
        }
        IEnumerable<ParticleSystem> Children() { return gameObject.GetComponentsInChildren<ParticleSystem>(true).Where(p => p != this); }
    }

    // ---------------------------------------------------------------- audio

    /// <summary>A sound; a placeholder lasts 1 s.</summary>
    public class AudioClip : Object
    {
        public float length { get; set; } = 1;
    }

    /// <summary>A sound player: it plays its clip from Play (or from becoming enabled, with playOnAwake) until the
    /// clip's length has passed (pitch speeds it up), or until Stop if it loops. Audio time is real time, as in
    /// Unity: Time.timeScale does not slow it.</summary>
    public class AudioSource : Behaviour
    {
        bool playing, paused;
        float startTime, pausedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool mute { get; set; }
        public float spatialBlend { get; set; }

        static float Now { get { return Time.realtimeSinceStartup; } }
        float Elapsed { get { return ((paused ? pausedAt : Now) - startTime) * Math.Abs(pitch); } }

        public bool isPlaying
        {
            get
            {
                if (!playing || paused || clip == null) return false;
                return loop || Elapsed < clip.length - PlaybackClock.Eps;
            }
        }
        /// <summary>Playing position in seconds.</summary>
        public float time
        {
            get
            {
                if (!playing || clip == null) return 0;
                float e = Elapsed;
                return loop && clip.length > 0 ? e % clip.length : Math.Min(e, clip.length);
            }
            set
            {
                float p = Math.Abs(pitch) > 0 ? value / Math.Abs(pitch) : 0;
                startTime = (paused ? pausedAt : Now) - p;
            }
        }

        void OnEnable() { if (playOnAwake && clip != null) Play(); }
        void OnDisable() { playing = false; paused = false; }

        public void Play()
        {
            if (clip == null) return;
            playing = true; paused = false;
            startTime = Now;
        }
        /// <summary>Plays a clip over the source's own sound; it does not change clip or isPlaying.</summary>
        public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1); }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { if (playing && !paused) { paused = true; pausedAt = Now; } }
        public void UnPause() { if (paused) { paused = false; startTime += Now - pausedAt; } }
    }
}
