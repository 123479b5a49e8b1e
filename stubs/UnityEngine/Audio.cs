// Stand-in for Unity audio: AudioClip (a named placeholder), AudioListener and AudioSource, which plays nothing
// but keeps its state and prints "[sound] <clip name>" to standard output when a clip starts at a volume above 0.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip()
        {
        }
    }

    public sealed class AudioListener : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] bool m_Loop;
        [NonSerialized] bool playing;
        [NonSerialized] bool paused;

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

        public bool isPlaying
        {
            // Unlike Unity, where a clip that is not looping stops on its own when it ends,
            // nothing here ever ends playback, so this stays true after Play until Stop; Pause
            // only hides it until UnPause.
            get { return playing && !paused; }
        }

        public void Play()
        {
            if (ReferenceEquals(m_Clip, null))
            {
                return;
            }
            playing = true;
            paused = false;
            if (m_Volume > 0f)
            {
                Console.WriteLine("[sound] " + m_Clip.name);
            }
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (!ReferenceEquals(oneShot, null) && m_Volume > 0f)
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
