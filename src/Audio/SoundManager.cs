/*
 * Plays the game's music and sounds through two AudioSources on one persistent object: a looping
 * backing track (map music or a location theme) and a source for single clips. The music and sound
 * flags are kept in PlayerPrefs and mute their source. During a game it listens to the cell
 * supervisor and the animated players for the EventSound* messages and plays the matching clip.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Assets.Scripts.Animation;
using Assets.Scripts.Configuration;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.Audio
{
    public class SoundManager : MonoBehaviour, ISoundManager
    {
        private const string MapMusicPath = "Sounds/Music/Map";
        private const string LocationThemesPath = "Sounds/Music/Locations/";
        private const string PuzzleSoundsPath = "Sounds/PuzzleArea/";

        private static SoundManager _instance;

        private readonly Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();
        private AudioSource _musicSource;
        private AudioSource _soundSource;
        private Coroutine _fade;
        private bool _stateSound;
        private bool _stateMusic;
        private ICellSuperVisor _cellSuperVisor;

        /// <summary>
        /// The one sound manager, created on a persistent GameObject at first use.
        /// </summary>
        public static ISoundManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject(typeof(SoundManager).Name);
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<SoundManager>();
                }
                return _instance;
            }
        }

        public bool StateSound
        {
            get { return _stateSound; }
            set
            {
                _stateSound = value;
                PlayerPrefs.SetInt(PPConst.SoundStateKeyName, Convert.ToInt32(value));
                ApplySettings();
            }
        }

        public bool StateMusic
        {
            get { return _stateMusic; }
            set
            {
                _stateMusic = value;
                PlayerPrefs.SetInt(PPConst.MusicStateKeyName, Convert.ToInt32(value));
                ApplySettings();
            }
        }

        /// <summary>
        /// Reads the sound and music flags; both are on until the player turns them off.
        /// </summary>
        public void LoadSettings()
        {
            _stateSound = !PlayerPrefs.HasKey(PPConst.SoundStateKeyName) || PlayerPrefs.GetInt(PPConst.SoundStateKeyName) != 0;
            _stateMusic = !PlayerPrefs.HasKey(PPConst.MusicStateKeyName) || PlayerPrefs.GetInt(PPConst.MusicStateKeyName) != 0;
        }

        /// <summary>
        /// Creates the music and sound sources and mutes them by the loaded flags.
        /// </summary>
        public void InitComponentsWithSettings()
        {
            if (_musicSource == null)
            {
                _musicSource = gameObject.AddComponent<AudioSource>();
                _musicSource.loop = true;
                _soundSource = gameObject.AddComponent<AudioSource>();
            }
            ApplySettings();
        }

        /// <summary>
        /// Listens to the game's sound events; the managers of an earlier game are let go.
        /// </summary>
        public void InitGameplayManagers(IObjectTracker<PuzzleGameObject> objectTracker, ICellSuperVisor cellSuperVisor)
        {
            if (_cellSuperVisor != null)
            {
                _cellSuperVisor.Changed -= OnGameplaySoundEvent;
                _cellSuperVisor.PlayersAI.AnimationAIEvent -= OnGameplaySoundEvent;
            }

            _cellSuperVisor = cellSuperVisor;
            _cellSuperVisor.Changed += OnGameplaySoundEvent;
            _cellSuperVisor.PlayersAI.AnimationAIEvent += OnGameplaySoundEvent;
        }

        public void PlayMapMusic()
        {
            PlayBackingTrack(LoadClip(MapMusicPath));
        }

        public void PlayLocationTheme(LocationTypeEnum type)
        {
            PlayBackingTrack(LoadClip(LocationThemesPath + type));
        }

        /// <summary>
        /// Plays the clip over whatever the sound source is playing.
        /// </summary>
        public void PlaySoundOneShot(AudioClip clip)
        {
            _soundSource.PlayOneShot(clip);
        }

        /// <summary>
        /// Plays the clip on the sound source, in place of its current clip.
        /// </summary>
        public void PlaySound(AudioClip clip)
        {
            _soundSource.clip = clip;
            _soundSource.Play();
        }

        public void FadeOutBackingTrack(float duration)
        {
            StartFade(0f, duration);
        }

        public void FadeInBackingTrack(float duration)
        {
            StartFade(1f, duration);
        }

        private void ApplySettings()
        {
            if (_musicSource == null)
                return;
            _musicSource.mute = !_stateMusic;
            _soundSource.mute = !_stateSound;
        }

        private void PlayBackingTrack(AudioClip clip)
        {
            _musicSource.clip = clip;
            _musicSource.volume = 1f;
            _musicSource.Play();
        }

        private void StartFade(float targetVolume, float duration)
        {
            if (_fade != null)
                StopCoroutine(_fade);
            _fade = StartCoroutine(Fade(targetVolume, duration));
        }

        private IEnumerator Fade(float targetVolume, float duration)
        {
            float step = 1f / duration;
            while (_musicSource.volume != targetVolume)
            {
                float delta = step * Time.deltaTime;
                _musicSource.volume = targetVolume > _musicSource.volume
                    ? Mathf.Min(_musicSource.volume + delta, targetVolume)
                    : Mathf.Max(_musicSource.volume - delta, targetVolume);
                yield return null;
            }
            _fade = null;
        }

        /// <summary>
        /// Puzzle sounds come with their SoundPuzzleAreaActionEnum, explosions and particles with the
        /// piece that played them, and persons' sounds with their Person3DActionContext.
        /// </summary>
        private void OnGameplaySoundEvent(object sender, EventArgsGeneric<object> e)
        {
            switch (e.Info)
            {
                case EventMessages.EventSoundInvokeForPuzzle:
                    PlayPuzzleSound((SoundPuzzleAreaActionEnum)e.SomeObject);
                    break;
                case EventMessages.EventSoundExplosionPlayed:
                    PlayPuzzleSound(SoundPuzzleAreaActionEnum.Explosion);
                    break;
                case EventMessages.EventSoundParticlePlayed:
                    PlayPuzzleSound(SoundPuzzleAreaActionEnum.Particle);
                    break;
                case EventMessages.EventSoundInvokeForPlayer:
                    var context = (Person3DActionContext)e.SomeObject;
                    var path = Strings.GetUriSoundForActionAreaScenario(
                        new StructSoundActionAreaScenario(context.PlayerRole, context.Person3DAction));
                    if (path != string.Empty)
                        PlaySoundOneShot(LoadClip(path));
                    break;
            }
        }

        private void PlayPuzzleSound(SoundPuzzleAreaActionEnum sound)
        {
            if (sound != SoundPuzzleAreaActionEnum.Undefined)
                PlaySoundOneShot(LoadClip(PuzzleSoundsPath + sound));
        }

        private AudioClip LoadClip(string path)
        {
            AudioClip clip;
            if (!_clips.TryGetValue(path, out clip))
            {
                clip = Resources.Load<AudioClip>(path);
                _clips[path] = clip;
            }
            return clip;
        }
    }
}
