// Stand-in for the game engine's animation, audio, sprite, collider, particle and camera components
// (UnityEngine). Nothing is drawn or heard: a trace line stands for it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    public sealed class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        public float length { get; set; }

        /// <summary>The state the controller goes on to when this clip ends (host only); null stays on the last frame.</summary>
        public string nextState { get; set; }

        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    public class RuntimeAnimatorController : Object
    {
        public RuntimeAnimatorController(params AnimationClip[] clips) { animationClips = clips; }

        public AnimationClip[] animationClips { get; }

        /// <summary>The state an animator starts in (host only).</summary>
        public string defaultState { get; set; }
    }

    public enum AnimatorUpdateMode { Normal, UnscaledTime }

    public struct AnimatorStateInfo
    {
        internal string state;

        public float length { get; internal set; }

        public bool IsName(string name) { return name == state; }
    }

    public sealed class Animator : Behaviour
    {
        string _state;
        float _stateTime;
        float _lastTime;

        internal string state { get { return _state; } }

        RuntimeAnimatorController _controller;

        /// <summary>Setting the controller starts its default state.</summary>
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return _controller; }
            set { _controller = value; _state = value?.defaultState; }
        }
        public AnimatorUpdateMode updateMode { get; set; }

        AnimationClip Clip { get { return runtimeAnimatorController?.animationClips.FirstOrDefault(c => c.name == _state); } }

        public void Play(string stateName)
        {
            _state = stateName;
            _stateTime = 0f;
            _lastTime = -1f;
            Engine.Trace("anim", name, stateName);
        }

        /// <summary>
        /// The layerIndex argument is ignored here, and the single current state is always
        /// reported, while Unity returns the state of the given layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { state = _state, length = Clip?.length ?? 0f };
        }

        /// <summary>One frame: clip events that the state reaches are sent to this object, then the follow-on state.</summary>
        internal void Advance()
        {
            if (!enabled) return;
            AnimationClip clip = Clip;
            if (clip == null) return;
            string state = _state;
            _stateTime += updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
            foreach (AnimationEvent e in clip.events.Where(e => e.time > _lastTime && e.time <= _stateTime).ToList())
            {
                gameObject.SendMessage(e.functionName, null);
            }
            _lastTime = _stateTime;
            if (state == _state && _stateTime >= clip.length && clip.nextState != null) Play(clip.nextState);
        }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>A silent clip of lengthSamples / frequency seconds.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>isPlaying from Play until the clip's length has passed in real time, or until Stop or Pause.</summary>
    public sealed class AudioSource : Behaviour
    {
        float _position;
        bool _playing;
        bool _paused;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get { return _playing && !_paused; } }

        public void Play()
        {
            if (_paused)
            {
                _paused = false;
                Engine.Trace("sound", name, "resume");
                return;
            }
            _playing = clip != null;
            _position = 0f;
            Engine.Trace("sound", name, FormattableString.Invariant($"play {clip?.name} {volume:0.00}"));
        }

        public void Pause()
        {
            if (!_playing) return;
            _paused = true;
            Engine.Trace("sound", name, "pause");
        }

        public void Stop()
        {
            if (_playing) Engine.Trace("sound", name, "stop");
            _playing = _paused = false;
        }

        public void PlayOneShot(AudioClip clip) { Engine.Trace("sound", name, "once " + clip.name); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.Trace("sound", clip.name, "at " + position); }

        internal void Advance(float realSeconds)
        {
            if (!_playing || _paused) return;
            _position += realSeconds;
            if (_position >= clip.length) _playing = false;
        }
    }

    public sealed class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public Sprite sprite { get; set; }
    }

    public class Collider2D : Behaviour { }

    public sealed class ParticleSystem : Component
    {
        public float time { get; set; }

        /// <summary>
        /// Clear has an empty body in this stub and removes nothing, while Unity's
        /// ParticleSystem.Clear removes all particles the system holds.
        /// </summary>
        public void Clear() { }

        public void Emit(int count) { Engine.Trace("particles", name, "emit " + count); }
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// This stub takes the first object tagged MainCamera that has a Camera, whether or not
        /// that camera is enabled, while Unity's Camera.main returns the first enabled Camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
    }
}
