// Stand-in for Unity's animation, audio, effects and rendering types (Animation, AudioSource, ParticleSystem, Light, Camera, Renderer, Material...).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class TrackedReference { }

    public sealed class AnimationState : TrackedReference
    {
        public string name;
        public float speed = 1f, time, length = 1f;
        public bool enabled;
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
    }

    // A clip plays for its state's length / speed, advanced each frame; the names played are kept in Played.
    public sealed class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip;
        public List<string> Played = new List<string>();
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                // Unity's indexer returns null for a name the Animation has no state for. This
                // stub instead creates and keeps a state for any name, with length 1 unless the
                // name is the clip's.
                if (!states.TryGetValue(name, out var s))
                    states[name] = s = new AnimationState { name = name, length = clip != null && clip.name == name ? clip.length : 1f };
                return s;
            }
        }

        public bool isPlaying { get { foreach (var s in states.Values) if (s.enabled) return true; return false; } }
        public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.enabled;

        public bool Play() => clip != null && Play(clip.name);
        public bool Play(string animation)
        {
            foreach (var s in states.Values) if (s.name != animation) { s.enabled = false; s.time = 0; }
            this[animation].enabled = true;
            Played.Add(animation);
            return true;
        }
        /// <summary>
        /// The switch is immediate through Play and fadeLength is ignored, whereas Unity blends
        /// over that time.
        /// </summary>
        public void CrossFade(string animation, float fadeLength = 0.3f) => Play(animation);
        public void Stop() { foreach (var s in states.Values) { s.enabled = false; s.time = 0; } }

        void Update()
        {
            foreach (var s in states.Values)
            {
                if (!s.enabled) continue;
                s.time += Time.deltaTime * s.speed;
                if (s.time >= s.length || s.time < 0) { s.enabled = false; s.time = 0; }
            }
        }

        public IEnumerator GetEnumerator() => states.Values.GetEnumerator();
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        readonly List<Keyframe> k = new List<Keyframe>();
        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { foreach (var key in keys) AddKey(key.time, key.value); }
        public Keyframe[] keys => k.ToArray();
        public int AddKey(float time, float value)
        {
            int i = k.FindIndex(x => x.time > time);
            if (i < 0) i = k.Count;
            k.Insert(i, new Keyframe(time, value));
            return i;
        }
        /// <summary>
        /// Values are interpolated linearly between neighbouring keys. Unity's curves use the keys'
        /// tangents, so values between keys differ.
        /// </summary>
        public float Evaluate(float time)
        {
            if (k.Count == 0) return 0f;
            if (time <= k[0].time) return k[0].value;
            for (int i = 1; i < k.Count; i++)
                if (time <= k[i].time)
                    return k[i - 1].value + (k[i].value - k[i - 1].value) * (time - k[i - 1].time) / (k[i].time - k[i - 1].time);
            return k[k.Count - 1].value;
        }
    }

    public class Animator : Behaviour { }

    public sealed class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class AudioBehaviour : Behaviour { }

    // Plays for clip length / pitch (real time); Plays counts Play() calls, OneShots keeps every PlayOneShot with its volume.
    public sealed class AudioSource : AudioBehaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float maxDistance { get; set; } = 500f;
        public float time { get; set; }
        public int Plays;
        public List<(AudioClip clip, float volume)> OneShots = new List<(AudioClip clip, float volume)>();
        bool playing, paused;

        public bool isPlaying => playing && !paused;

        public void Play() { Plays++; playing = true; paused = false; time = 0; }
        public void PlayOneShot(AudioClip clip) => OneShots.Add((clip, volume));
        public void Stop() { playing = paused = false; time = 0; }
        public void Pause() => paused = true;
        public void UnPause() => paused = false;

        void OnEnable() { if (playOnAwake && clip != null && !playing) Play(); }

        void Update()
        {
            if (!isPlaying) return;
            time += Time.unscaledDeltaTime * pitch;
            float len = clip != null ? clip.length : 0f;
            if (time >= len) { if (loop && len > 0) time -= len; else Stop(); }
        }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float h = System.MathF.Tan(fieldOfView * 0.5f * System.MathF.PI / 180f), w = h * Screen.width / Screen.height;
            var local = new Vector3((2f * pos.x / Screen.width - 1f) * w, (2f * pos.y / Screen.height - 1f) * h, 1f);
            // The ray starts at the camera's position. Unity starts it on the near clipping plane.
            return new Ray(transform.position, transform.TransformDirection(local));
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader here, whereas Unity returns null for a shader it can't find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material(Shader shader) { }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.white;
    }

    public class Renderer : Component
    {
        Material own;
        public bool enabled { get; set; } = true;
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        public Material material { get => own ??= new Material(null); set => own = value; }
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];
        public Color startColor = Color.white, endColor = Color.white;
        public float startWidth = 1f, endWidth = 1f;
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetVertexCount(int count) => System.Array.Resize(ref positions, count);
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// Both draw calls have empty bodies, so nothing is drawn, unlike Unity's editor gizmos.
        /// </summary>
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
