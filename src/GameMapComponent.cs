using UnityEngine;
using UnityEngine.Audio;

namespace NasuPinball
{
    /// <summary>
    /// User-defined class that represents any given object on a map.
    /// </summary>
    public abstract class GameMapComponent : MonoBehaviour
    {
        protected GameMap map;
        protected AudioSource audioSource;
        /// <summary>
        /// The audiosource component.
        /// </summary>
        public AudioSource AudioSourceComponent
        {
            get => audioSource;
        }

        private void Start()
        {
            // The map is looked up among the parents, so a component only works when placed under
            // a GameMap.
            map = GetComponentInParent<GameMap>();
            audioSource = GetComponent<AudioSource>();

            if (audioSource != null && audioSource.outputAudioMixerGroup != null)
            {
                // Volume comes from the mixer group name. A source with no group or in any other
                // group keeps its own volume.
                if (audioSource.outputAudioMixerGroup.name == Game.BgmGroupName)
                {
                    audioSource.volume = Game.BgmVolume / 100f;
                }
                else if (audioSource.outputAudioMixerGroup.name == Game.SfxGroupName)
                {
                    audioSource.volume = Game.SfxVolume / 100f;
                }
            }
            // The subclass start runs after the map and audio source are set, so it can use them.
            ComponentStart();
        }

        protected abstract void ComponentStart();
    }
}
