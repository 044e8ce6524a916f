using System.Collections;
using UnityEngine;

namespace Assets.PostProcessingAssets
{
    [RequireComponent(typeof(Light))]
    [RequireComponent(typeof(LightningSFX))]
    public class Lightning : MonoBehaviour
    {
        public bool ALLOWED = true; // initializeMeingame
        public GameObject mainCam;
        public LightningSFX lightningSFX;
        public float chanceOfLightning;
        public float lengthOfLightning;
        public float lightPower;
        private Light _light;

        public void InitializeSelf()
        {
            // The light stays dark until a strike sets it to lightPower.
            _light = GetComponent<Light>();
            lightningSFX = GetComponent<LightningSFX>();
            _light.intensity = 0;
        }

        void Update()
        {
            // The roll is 0..100, so chanceOfLightning acts as a percent per frame.
            if (ALLOWED && Random.Range(0, 100f) <= chanceOfLightning)
            {
                StartCoroutine(Strike());
            }
        }

        private IEnumerator Strike()
        {
            // The strike lights the sky over the main camera.
            if (mainCam != null)
            {
                Vector3 camPosition = mainCam.transform.position;
                _light.transform.position = new Vector3(camPosition.x, camPosition.y, _light.transform.position.z);
            }
            _light.intensity = lightPower;
            lightningSFX.Play();
            yield return new WaitForSeconds(lengthOfLightning);
            _light.intensity = 0;
        }
    }
}
