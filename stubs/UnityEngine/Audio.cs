// Stand-in for Unity audio: AudioClip (a named placeholder), AudioListener and AudioSource, which plays nothing
// but keeps its state and prints "[sound] <clip name>" to standard output when a clip starts.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip()
        {
        }

        // Seconds; 0 for a placeholder whose length is unknown (it then plays until stopped).
        public float length { get; internal set; }
    }

    public sealed class AudioListener : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] bool m_Loop;
        [SerializeField] bool m_Mute;
        [NonSerialized] bool playing;
        [NonSerialized] bool paused;
        [NonSerialized] double startedAt;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        public bool mute
        {
            get { return m_Mute; }
            set { m_Mute = value; }
        }

        public bool isPlaying
        {
            get
            {
                if (!playing || paused)
                {
                    return false;
                }
                if (m_Loop || ReferenceEquals(m_Clip, null) || m_Clip.length <= 0f)
                {
                    return true;
                }
                return Time.unscaledTimeAsDouble - startedAt < m_Clip.length;
            }
        }

        public void Play()
        {
            if (ReferenceEquals(m_Clip, null))
            {
                return;
            }
            playing = true;
            paused = false;
            startedAt = Time.unscaledTimeAsDouble;
            Console.WriteLine("[sound] " + m_Clip.name);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            PlayOneShot(oneShot, 1f);
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            if (!ReferenceEquals(oneShot, null))
            {
                Console.WriteLine("[sound] " + oneShot.name);
            }
        }

        public void Pause()
        {
            paused = true;
        }

        public void UnPause()
        {
            paused = false;
        }

        public void Stop()
        {
            playing = false;
            paused = false;
        }
    }
}
