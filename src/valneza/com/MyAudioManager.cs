using QFramework;
using UnityEngine;

namespace valneza.com
{
    /// <summary>
    /// Plays the game's music (one looping track at a time) and its sounds (one-shots over one
    /// another). Clips come from the asset factory by name; the two volumes apply at once.
    /// </summary>
    public class MyAudioManager : MonoSingleton<MyAudioManager>
    {
        AudioSource musicSource;
        AudioSource soundSource;

        //音乐音量
        public float musicVolume
        {
            get { return musicSource.volume; }
            set { musicSource.volume = value; }
        }

        //音效音量
        public float soundVolume
        {
            get { return soundSource.volume; }
            set { soundSource.volume = value; }
        }

        private void Awake()
        {
            // Both start at the highest volumes the settings offer (the save's defaults).
            musicSource = gameObject.AddComponent<AudioSource>();
            musicSource.loop = true;
            musicSource.volume = Consts.maxMusicValue;
            soundSource = gameObject.AddComponent<AudioSource>();
            soundSource.volume = Consts.maxSoundValue;
        }

        public static MyAudioManager GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// Replaces the music playing with this track, looped.
        /// </summary>
        public void PlayMusic(string musicName)
        {
            musicSource.clip = ALLEVEXFactorys.GetAssetFactory().LoadAudioClip(musicName);
            musicSource.Play();
        }

        public void PlaySound(string soundName)
        {
            soundSource.PlayOneShot(ALLEVEXFactorys.GetAssetFactory().LoadAudioClip(soundName));
        }

        public void PauseMusic()
        {
            musicSource.Pause();
        }

        public void ResumeMusic()
        {
            musicSource.UnPause();
        }
    }
}
