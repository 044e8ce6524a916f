/*
 * Makes a Light flicker by giving it a new random intensity in every LateUpdate. This happens only
 * while post-processing is allowed and a Light was found in Awake.
 */
using UnityEngine;

namespace Assets.PostProcessingAssets
{
    public class LightFlicker : MonoBehaviour
    {
        Light myLight;
        public bool postProcAllowed = true; // initializeMeingame

        void Awake()
        {
            // There is no RequireComponent here, so this can be null, which LateUpdate checks for.
            myLight = GetComponent<Light>();
        }

        // Update is called once per frame
        void LateUpdate()
        {
            if (postProcAllowed && myLight != null)
            {
                SetLightValue();
            }
        }

        private void SetLightValue()
        {
            // A float Random.Range includes both ends, so the intensity lands anywhere from 0.2 to
            // 1 each frame.
            myLight.intensity = Random.Range(.2f, 1f);
        }
    }
}
