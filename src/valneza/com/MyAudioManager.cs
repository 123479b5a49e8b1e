using QFramework;
using UnityEngine;

namespace valneza.com
{
    /// <summary>
    /// Plays the game's music (one looping track at a time) and its sounds (one-shots over one
    /// another). Clips come from the asset factory by name; the two volumes apply at once and
    /// start from the save.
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
            // Both start at the highest volumes the settings offer (the save's defaults) until Start.
            musicSource = gameObject.AddComponent<AudioSource>();
            musicSource.loop = true;
            musicSource.volume = Consts.maxMusicValue;
            soundSource = gameObject.AddComponent<AudioSource>();
            soundSource.volume = Consts.maxSoundValue;
        }

        // Runs after ALLEVEX.Awake has loaded the save, before the first frame plays anything: the
        // player's saved volumes (0 when audio was switched off in the settings) apply from here.
        private void Start()
        {
            musicVolume = (float)MySaveManager.Instance.SaveMapping.musicVolume;
            soundVolume = (float)MySaveManager.Instance.SaveMapping.soundVolume;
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
