using UnityEngine;
using Assets.Scripts.Statistics;

namespace Assets.PostProcessingAssets
{
    /// <summary>
    /// The thunder that a lightning strike plays.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class LightningSFX : MonoBehaviour
    {
        public void InitMe(Settings settings)
        {
            GetComponent<AudioSource>().volume = settings.SFX_value;
        }

        public void Play()
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
