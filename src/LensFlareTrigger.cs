/*
 * Gives the player a random chance of a lens flare on entering a 2D trigger. The light starts
 * hidden, shows at full power for a set time, and its flare then fades.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LensFlareTrigger : MonoBehaviour
{
    public bool flareAllowed = true;
    public Light _light;
    /// <summary>
    /// Read as a percentage: with 25, a roll from 0 to 100 at or below 25 starts a flare.
    /// </summary>
    public float chanceOfFlare;
    public float lengthOfFlare;
    public float lightPower;
    private LensFlare flare;
    private float flareBrightness;
    
    void Start()
    {
        if (_light == null) {
            Debug.Log("Found no light on the script.");
            Destroy(gameObject);
            return;
        }
        _light.intensity = 0;
        flare = _light.GetComponent<LensFlare>();
        // Keeps the flare's authored brightness so that each StartFlare can restore it after
        // DimFlare has run it down.
        flareBrightness = flare.brightness;
        _light.gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") && flareAllowed) {
            float c = Random.Range(0, 100f);
            if (c <= chanceOfFlare) {
                StartCoroutine(StartFlare());
            }
        }
    }

    public IEnumerator StartFlare()
    {
        _light.gameObject.SetActive(true);
        _light.intensity = lightPower;
        flare.brightness = flareBrightness;
        yield return new WaitForSeconds(lengthOfFlare);
        StartCoroutine(DimFlare());
    }

    private IEnumerator DimFlare()
    {
        while (flare.brightness > 0) {
            // Fades at 0.5 per second, so a brightness of 1 takes about two seconds to reach zero.
            flare.brightness -= Time.deltaTime * 0.5f;

            yield return null;
        }
    }
}
