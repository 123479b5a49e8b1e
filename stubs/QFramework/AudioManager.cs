// Stand-in for QFramework AudioKit (AudioManager, AudioUnit): music, voice and sounds played through
// AudioSource components on the manager's GameObject, with clips from Resources.Load<AudioClip>(name).
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace QFramework
{
    /// <summary>
    /// One channel of play: an AudioSource and what it plays; it ends when the source stops playing.
    /// </summary>
    public class AudioUnit
    {
        private readonly AudioSource mSource;
        private Action mOnEnded;

        internal AudioUnit(AudioSource source)
        {
            mSource = source;
        }

        public string Name { get; private set; }
        public bool IsPlaying { get; private set; }
        public bool IsPaused { get; private set; }

        internal void Play(string name, bool loop, float volume, float channelVolume, Action onEnded)
        {
            Stop();
            Name = name;
            mOnEnded = onEnded;
            mSource.clip = Resources.Load<AudioClip>(name);
            mSource.loop = loop;
            mSource.volume = volume * channelVolume;
            mSource.Play();
            IsPlaying = true;
            IsPaused = false;
        }

        internal void Pause()
        {
            if (IsPlaying && !IsPaused)
            {
                mSource.Pause();
                IsPaused = true;
            }
        }

        internal void Resume()
        {
            if (IsPlaying && IsPaused)
            {
                mSource.UnPause();
                IsPaused = false;
            }
        }

        /// <summary>
        /// Stops without running the end callback.
        /// </summary>
        internal void Stop()
        {
            if (IsPlaying)
            {
                mSource.Stop();
            }
            IsPlaying = false;
            IsPaused = false;
            mOnEnded = null;
        }

        /// <summary>
        /// Ends the unit (running its end callback) once its source has stopped playing by itself.
        /// </summary>
        internal void Tick()
        {
            if (!IsPlaying || IsPaused || mSource.isPlaying)
            {
                return;
            }
            Action onEnded = mOnEnded;
            Stop();
            onEnded?.Invoke();
        }
    }

    public class AudioManager : QMgrBehaviour, ISingleton
    {
        public BoolReactiveProperty SoundOn = new BoolReactiveProperty(true);

        private bool mMusicOn = true;
        private bool mVoiceOn = true;
        private float mMusicVolume = 1f;
        private float mSoundVolume = 1f;
        private float mVoiceVolume = 1f;
        private AudioUnit mMusicUnit;
        private AudioUnit mVoiceUnit;
        private readonly List<AudioUnit> mSoundUnits = new List<AudioUnit>();
        private readonly List<AudioUnit> mFreeSoundUnits = new List<AudioUnit>();

        public static AudioManager Instance => MonoSingletonProperty<AudioManager>.Instance;

        public override int ManagerId => (int)AudioEvent.Began;

        public static bool IsSoundOn => Instance.SoundOn.Value;
        public static bool IsMusicOn => Instance.mMusicOn;
        public static bool IsVoiceOn => Instance.mVoiceOn;
        public static bool IsOn => IsSoundOn && IsMusicOn && IsVoiceOn;

        public float MusicVolume => mMusicVolume;
        public float SoundVolume => mSoundVolume;
        public float VoiceVolume => mVoiceVolume;

        /// <summary>
        /// What plays now (null when no music was played yet).
        /// </summary>
        public AudioUnit MusicUnit => mMusicUnit;

        public void OnSingletonInit()
        {
            Init();
        }

        /// <summary>
        /// Makes sure something hears the sources.
        /// </summary>
        public override void Init()
        {
            CheckAudioListener();
        }

        public void CheckAudioListener()
        {
            if (FindObjectOfType<AudioListener>() == null)
            {
                gameObject.AddComponent<AudioListener>();
            }
        }

        public void Dispose()
        {
            MonoSingletonProperty<AudioManager>.Dispose();
        }

        public static void On()
        {
            SetSoundOn();
            SetMusicOn();
            SetVoiceOn();
        }

        public static void Off()
        {
            SetSoundOff();
            SetMusicOff();
            SetVoiceOff();
        }

        public static void SetSoundOn()
        {
            Instance.SoundOn.Value = true;
        }

        public static void SetSoundOff()
        {
            Instance.SoundOn.Value = false;
            StopAllSound();
        }

        /// <summary>
        /// Music switched off is paused, and switched on again it goes on.
        /// </summary>
        public static void SetMusicOn()
        {
            Instance.mMusicOn = true;
            Instance.mMusicUnit?.Resume();
        }

        public static void SetMusicOff()
        {
            Instance.mMusicOn = false;
            Instance.mMusicUnit?.Pause();
        }

        public static void SetVoiceOn()
        {
            Instance.mVoiceOn = true;
        }

        public static void SetVoiceOff()
        {
            Instance.mVoiceOn = false;
            StopVoice();
        }

        /// <summary>
        /// Plays the music clip in place of the current one. With music off (and allowMusicOff),
        /// nothing plays and both callbacks run at once.
        /// </summary>
        public static void PlayMusic(string musicName, bool loop = true, Action onBeganCallback = null,
            Action onEndCallback = null, bool allowMusicOff = true, float volume = 1f)
        {
            AudioManager self = Instance;
            if (!self.mMusicOn && allowMusicOff)
            {
                onBeganCallback?.Invoke();
                onEndCallback?.Invoke();
                return;
            }
            if (self.mMusicUnit == null)
            {
                self.mMusicUnit = new AudioUnit(self.gameObject.AddComponent<AudioSource>());
            }
            self.mMusicUnit.Play(musicName, loop, volume, self.mMusicVolume, onEndCallback);
            onBeganCallback?.Invoke();
        }

        public static void StopMusic()
        {
            Instance.mMusicUnit?.Stop();
        }

        public static void PauseMusic()
        {
            Instance.mMusicUnit?.Pause();
        }

        public static void ResumeMusic()
        {
            Instance.mMusicUnit?.Resume();
        }

        public static void PlayVoice(string voiceName, bool loop = false)
        {
            AudioManager self = Instance;
            if (!self.mVoiceOn)
            {
                return;
            }
            if (self.mVoiceUnit == null)
            {
                self.mVoiceUnit = new AudioUnit(self.gameObject.AddComponent<AudioSource>());
            }
            self.mVoiceUnit.Play(voiceName, loop, 1f, self.mVoiceVolume, null);
        }

        public static void StopVoice()
        {
            Instance.mVoiceUnit?.Stop();
        }

        /// <summary>
        /// Plays a sound beside the others; returns null when sound is off. When it ends, callBack
        /// gets its unit and customEventId (if not -1) is sent as an event.
        /// </summary>
        public static AudioUnit PlaySound(string soundName, bool loop = false, Action<AudioUnit> callBack = null,
            int customEventId = -1)
        {
            AudioManager self = Instance;
            if (!self.SoundOn.Value)
            {
                return null;
            }
            AudioUnit unit;
            if (self.mFreeSoundUnits.Count > 0)
            {
                unit = self.mFreeSoundUnits[self.mFreeSoundUnits.Count - 1];
                self.mFreeSoundUnits.RemoveAt(self.mFreeSoundUnits.Count - 1);
            }
            else
            {
                unit = new AudioUnit(self.gameObject.AddComponent<AudioSource>());
            }
            self.mSoundUnits.Add(unit);
            unit.Play(soundName, loop, 1f, self.mSoundVolume, () =>
            {
                self.ReleaseSoundUnit(unit);
                callBack?.Invoke(unit);
                if (customEventId != -1)
                {
                    self.SendEvent(customEventId);
                }
            });
            return unit;
        }

        private static void StopAllSound()
        {
            AudioManager self = Instance;
            foreach (AudioUnit unit in self.mSoundUnits.ToArray())
            {
                unit.Stop();
                self.ReleaseSoundUnit(unit);
            }
        }

        private void ReleaseSoundUnit(AudioUnit unit)
        {
            if (mSoundUnits.Remove(unit))
            {
                mFreeSoundUnits.Add(unit);
            }
        }

        private void Update()
        {
            mMusicUnit?.Tick();
            mVoiceUnit?.Tick();
            foreach (AudioUnit unit in mSoundUnits.ToArray())
            {
                unit.Tick();
            }
        }
    }
}
