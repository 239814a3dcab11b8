// A stand-in for the Unity engine: audio sources and clips. Nothing is heard; a source only
// counts the time that its clip plays.
using UnityEngine.Audio;

namespace UnityEngine
{
    /// <summary>
    /// A sound of a given length in seconds.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; }
    }

    /// <summary>
    /// Plays a clip. Playback advances in real time, also while the game is paused, and stops
    /// when the clip has run out unless it loops.
    /// </summary>
    public class AudioSource : Component
    {
        private float time;

        public float volume { get; set; } = 1;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            time = 0;
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        internal void Advance(float seconds)
        {
            time += seconds;
            if (isPlaying && !loop && time >= clip.length)
            {
                isPlaying = false;
            }
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }

    /// <summary>
    /// A channel of the mixer; the scripts read its name.
    /// </summary>
    public class AudioMixerGroup : Object
    {
        public AudioMixerGroup(AudioMixer audioMixer, string name)
        {
            this.audioMixer = audioMixer;
            this.name = name;
        }

        public AudioMixer audioMixer { get; }
    }
}
