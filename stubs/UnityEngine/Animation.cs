/*
 * Stand-ins for Unity's animation components. The Animator keeps the parameters the code sets; each
 * change of a parameter starts a new state that plays for a fixed short time. The legacy Animation
 * plays its clips by name, each for a fixed short time; game time moves the clips on.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>How long each state of an Animator plays, in seconds at speed 1.</summary>
        public const float StateSeconds = 0.5f;

        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        private float _stateStart;

        public float speed { get; set; } = 1f;

        public bool GetBool(string name)
        {
            bool value;
            return _bools.TryGetValue(name, out value) && value;
        }

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value) _stateStart = Time.time;
            _bools[name] = value;
        }

        /// <summary>The current state: it started when a parameter last changed.</summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(StateSeconds, (Time.time - _stateStart) * speed / StateSeconds);
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly float _length;
        private readonly float _normalizedTime;

        internal AnimatorStateInfo(float length, float normalizedTime)
        {
            _length = length;
            _normalizedTime = normalizedTime;
        }

        /// <summary>The state's length in seconds.</summary>
        public float length
        {
            get { return _length; }
        }

        /// <summary>The time played in loops of the state: 1 once it has played through.</summary>
        public float normalizedTime
        {
            get { return _normalizedTime; }
        }
    }

    public class Animation : Behaviour
    {
        private Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();

        /// <summary>The state of the named clip; every name has a clip.</summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!_states.TryGetValue(name, out state)) _states[name] = state = new AnimationState(name);
                return state;
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState state;
            return _states.TryGetValue(name, out state) && state.enabled;
        }

        /// <summary>Plays the named clip from its current time and stops the others.</summary>
        public bool Play(string animation)
        {
            if (!enabled || !gameObject.activeInHierarchy) return false;
            foreach (var other in _states.Values.Where(s => s.name != animation)) other.Stop();
            this[animation].enabled = true;
            return true;
        }

        internal override void Cloned()
        {
            _states = _states.ToDictionary(p => p.Key, p => new AnimationState(p.Key));
        }
    }

    /// <summary>A clip's playback: while enabled it runs from its time at its speed until it leaves 0..length, then stops and rewinds.</summary>
    public class AnimationState
    {
        /// <summary>The length of every clip, in seconds.</summary>
        public const float ClipSeconds = 0.5f;

        private readonly string _name;
        private bool _enabled;
        private float _time;
        private float _speed = 1f;
        private float _updatedAt;

        internal AnimationState(string name)
        {
            _name = name;
        }

        public string name
        {
            get { return _name; }
        }

        public float length
        {
            get { return ClipSeconds; }
        }

        /// <summary>True while the clip plays.</summary>
        public bool enabled
        {
            get
            {
                Advance();
                return _enabled;
            }
            set
            {
                Advance();
                _enabled = value;
            }
        }

        public float time
        {
            get
            {
                Advance();
                return _time;
            }
            set
            {
                Advance();
                _time = value;
            }
        }

        public float speed
        {
            get { return _speed; }
            set
            {
                Advance();
                _speed = value;
            }
        }

        /// <summary>Stops and rewinds the clip.</summary>
        internal void Stop()
        {
            _enabled = false;
            _time = 0f;
        }

        /// <summary>Moves the clip on by the game time since the last look.</summary>
        private void Advance()
        {
            float now = Time.time;
            if (_enabled)
            {
                _time += _speed * (now - _updatedAt);
                if (_time > ClipSeconds && _speed > 0 || _time < 0f && _speed < 0)
                {
                    _enabled = false;
                    _time = 0f;
                }
            }
            _updatedAt = now;
        }
    }
}
