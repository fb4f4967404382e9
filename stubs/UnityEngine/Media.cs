// Stands in for Unity's rendering, audio, video, animation and URP post-processing types. Nothing
// is drawn or heard: each keeps the state its members set, for the host to read.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class Sprite : Object
    {
        /// <summary>World size of the sprite; the host sets it for blank placeholders.</summary>
        public Vector2 size = Vector2.one;
    }

    public class AnimationClip : Object { }
    public class AudioClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        /// <summary>
        /// Centred on the transform and ignoring its rotation, unlike Unity, whose renderer bounds
        /// follow the sprite's pivot and the rotation.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, sprite ? new Vector3(sprite.size.x * Mathf.Abs(transform.localScale.x), sprite.size.y * Mathf.Abs(transform.localScale.y)) : Vector3.zero);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public bool orthographic = true;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Animator : Behaviour
    {
        public string state { get; private set; }
        public string lastTrigger { get; private set; }
        public void Play(string stateName, int layer = -1, float normalizedTime = 0) { Check(); state = stateName; }
        public void SetTrigger(string name) { Check(); lastTrigger = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public AudioMixerGroup outputAudioMixerGroup;
        public bool isPlaying { get; private set; }
        public bool paused { get; private set; }
        /// <summary>The last clip given to PlayOneShot, for the host to read.</summary>
        public AudioClip lastOneShot { get; private set; }
        public void Play() { Check(); isPlaying = true; paused = false; }
        public void Pause() { Check(); if (isPlaying) { isPlaying = false; paused = true; } }
        public void UnPause() { Check(); if (paused) { isPlaying = true; paused = false; } }
        public void PlayOneShot(AudioClip clip) { Check(); lastOneShot = clip; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public readonly SortedDictionary<string, float> values = new SortedDictionary<string, float>();
        /// <summary>
        /// Stores any name and always returns true, unlike Unity, which returns false for a
        /// parameter the mixer does not expose; GetFloat likewise finds only names set here.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object { }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { }

    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        public bool isPlaying { get; private set; }
        public void Play() { Check(); isPlaying = true; }
    }
}

namespace UnityEngine.Rendering
{
    public class VolumeParameter<T>
    {
        protected T current;
        public bool overrideState;
        public virtual T value { get => current; set => current = value; }
        public void Override(T x) { overrideState = true; value = x; }
        public static implicit operator T(VolumeParameter<T> p) => p.value;
    }

    public class ClampedFloatParameter : VolumeParameter<float>
    {
        public float min, max;
        public ClampedFloatParameter(float value, float min, float max) { this.min = min; this.max = max; current = value; }
        public override float value { get => current; set => current = Mathf.Clamp(value, min, max); }
    }

    public class VolumeComponent : ScriptableObject { }

    public class VolumeProfile : ScriptableObject
    {
        public List<VolumeComponent> components = new List<VolumeComponent>();
        public T Add<T>() where T : VolumeComponent, new() { var c = new T(); components.Add(c); return c; }
        public bool TryGet<T>(out T component) where T : VolumeComponent
        {
            component = components.OfType<T>().FirstOrDefault();
            return component != null;
        }
    }

    public class Volume : Behaviour
    {
        public VolumeProfile profile;
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class ChromaticAberration : VolumeComponent { public ClampedFloatParameter intensity = new ClampedFloatParameter(0, 0, 1); }
    public class Vignette : VolumeComponent { public ClampedFloatParameter intensity = new ClampedFloatParameter(0, 0, 1); }
    public class LensDistortion : VolumeComponent { public ClampedFloatParameter intensity = new ClampedFloatParameter(0, -1, 1); }
    public class ColorAdjustments : VolumeComponent { public ClampedFloatParameter hueShift = new ClampedFloatParameter(0, -180, 180); }
}

namespace UnityEngine.Animations
{
    public enum Axis { None = 0, X = 1, Y = 2, Z = 4 }
}
