/*
 * Tests that lamp, flare and lightning components follow the post-processing flag in a DataBank's
 * settings, and that their timed effects rise and fade as expected. Each test builds objects
 * through SceneTest.Make, sets public fields directly, fires Unity messages by hand with
 * SendMessage, and moves a test clock with Time.Advance. SceneTest destroys the objects
 * afterwards, so no state carries from one test to the next.
 */
using System;
using Assets.PostProcessingAssets;
using Assets.Scripts.Statistics;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

namespace Tests
{
    public class PostProcessingTests : SceneTest
    {
        /// <summary>
        /// Post-processing follows the argument, while the SFX volume is fixed at 0.3, the value
        /// the first test expects to see on the lamp's AudioSource.
        /// </summary>
        private static DataBank Bank(bool postProcessing)
        {
            var bank = new DataBank();
            bank.Stats.Settings.PostProc_value = postProcessing;
            bank.Stats.Settings.SFX_value = 0.3f;
            return bank;
        }

        [Fact]
        public void InitComponentsFollowThePostProcessingSetting()
        {
            // The MainCamera tag is what lets the Lightning component's mainCam be checked by
            // identity against this object.
            var camera = Make("Camera", "MainCamera");
            var lamp = Make("Lamp");
            lamp.AddComponent<EnableLensFlare>().INITIALIZE(Bank(false));
            lamp.AddComponent<InitLightFlicker>().INITIALIZE(Bank(false));
            lamp.AddComponent<InitLensFlare>().INITIALIZE(Bank(false));
            lamp.AddComponent<InitializeLightning>().INITIALIZE(Bank(false));

            // The test never adds a Light, LightFlicker, LensFlareTrigger, Lightning or
            // AudioSource itself, so these lookups succeed only if the added init components bring
            // them along.
            Assert.False(lamp.GetComponent<Light>().enabled);
            Assert.False(lamp.GetComponent<LightFlicker>().postProcAllowed);
            Assert.False(lamp.GetComponent<LensFlareTrigger>().flareAllowed);
            Assert.False(lamp.GetComponent<Lightning>().ALLOWED);
            Assert.Same(camera, lamp.GetComponent<Lightning>().mainCam);
            Assert.Equal(0.3f, lamp.GetComponent<AudioSource>().volume);
        }

        [Fact]
        public void LightFlickersOnlyWhileAllowed()
        {
            var flicker = Make("Lamp").AddComponent<LightFlicker>();
            var light = flicker.gameObject.AddComponent<Light>();
            // Awake runs before intensity is set to 5, so the first check sees 5 only if a
            // disallowed LateUpdate leaves the light untouched.
            flicker.gameObject.SendMessage("Awake");
            light.intensity = 5;

            flicker.postProcAllowed = false;
            flicker.gameObject.SendMessage("LateUpdate");
            Assert.Equal(5, light.intensity);

            flicker.postProcAllowed = true;
            flicker.gameObject.SendMessage("LateUpdate");
            // The allowed range of 0.2 to 1 excludes the starting 5, so passing proves the flicker
            // changed the light.
            Assert.InRange(light.intensity, 0.2f, 1f);
        }

        /// <summary>
        /// The helper takes only the chance; length 1 and power 3 are fixed. Start is sent so the
        /// trigger's setup runs before any trigger message.
        /// </summary>
        private LensFlareTrigger FlareTrigger(float chance)
        {
            var trigger = Make("Flare trigger").AddComponent<LensFlareTrigger>();
            trigger._light = Make("Flare light").AddComponent<Light>();
            trigger._light.gameObject.AddComponent<LensFlare>();
            trigger.chanceOfFlare = chance;
            trigger.lengthOfFlare = 1;
            trigger.lightPower = 3;
            trigger.gameObject.SendMessage("Start");
            return trigger;
        }

        [Fact]
        public void PlayerEntryLightsAFlareThatDimsAfterItsLength()
        {
            // Chance 100 is the lucky roll here, and -1 is the unlucky one in the next test.
            var trigger = FlareTrigger(100);
            var light = trigger._light;
            Assert.False(light.gameObject.activeSelf);
            Assert.Equal(0, light.intensity);

            trigger.gameObject.SendMessage("OnTriggerEnter2D", Collider("Player"));
            Assert.True(light.gameObject.activeSelf);
            Assert.Equal(3, light.intensity);

            var flare = light.GetComponent<LensFlare>();
            // The clock is cumulative: brightness is 1 at 0.5 s, 0.5 at 1.5 s and 0 at 3.0 s, with
            // a flare length of 1.
            Time.Advance(0.5f);
            Assert.Equal(1, flare.brightness);
            Time.Advance(0.5f);
            Time.Advance(0.5f);
            Assert.Equal(0.5f, flare.brightness);
            Time.Advance(1);
            Time.Advance(0.5f);
            Assert.Equal(0, flare.brightness);

            // A second player entry puts brightness back at 1.
            trigger.gameObject.SendMessage("OnTriggerEnter2D", Collider("Player"));
            Assert.Equal(1, flare.brightness);
        }

        [Fact]
        public void NoFlareWithoutPermissionALuckyRollOrAPlayerAndNoTriggerWithoutALight()
        {
            var forbidden = FlareTrigger(100);
            forbidden.flareAllowed = false;
            var unlucky = FlareTrigger(-1);
            var other = FlareTrigger(100);
            // This trigger has no _light assigned, and Unity's bool test on the object is false
            // once it is destroyed.
            var unlit = Make("Unlit").AddComponent<LensFlareTrigger>();

            forbidden.gameObject.SendMessage("OnTriggerEnter2D", Collider("Player"));
            unlucky.gameObject.SendMessage("OnTriggerEnter2D", Collider("Player"));
            other.gameObject.SendMessage("OnTriggerEnter2D", Collider("Crate"));
            unlit.gameObject.SendMessage("Start");

            Assert.False(forbidden._light.gameObject.activeSelf);
            Assert.False(unlucky._light.gameObject.activeSelf);
            Assert.False(other._light.gameObject.activeSelf);
            Assert.False(unlit.gameObject);
        }

        [Fact]
        public void LightningStrikesOverTheCameraOnlyWhileAllowed()
        {
            // The light is expected at (4, 5, 0), which is the camera's x and y with z set to 0.
            Make("Camera", "MainCamera").transform.position = new Vector3(4, 5, -10);
            var lightning = Make("Sky").AddComponent<Lightning>();
            lightning.chanceOfLightning = 100;
            lightning.lengthOfLightning = 0.25f;
            lightning.lightPower = 8;
            var light = lightning.GetComponent<Light>();
            var init = lightning.gameObject.AddComponent<InitializeLightning>();

            // The same init component is run twice, first with the flag off and then on, so
            // INITIALIZE can switch the permission after the fact.
            init.INITIALIZE(Bank(false));
            lightning.gameObject.SendMessage("Update");
            Assert.Equal(0, light.intensity);
            Assert.False(lightning.GetComponent<AudioSource>().isPlaying);

            init.INITIALIZE(Bank(true));
            lightning.gameObject.SendMessage("Update");
            Assert.Equal(8, light.intensity);
            Assert.Equal(new Vector3(4, 5, 0), light.transform.position);
            Assert.True(lightning.GetComponent<AudioSource>().isPlaying);
            // After lengthOfLightning (0.25 s) the intensity is expected back at 0.
            Time.Advance(0.25f);
            Assert.Equal(0, light.intensity);
        }

        [Fact]
        public void MaterialFactoryCachesOneMaterialPerShaderUntilDisposed()
        {
            var factory = new MaterialFactory();
            // Get throws until a shader with that name is registered under Resources at
            // "Shaders/Grain".
            Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Post FX/Grain"));
            Resources.Add("Shaders/Grain", new Shader { name = "Hidden/Post FX/Grain" });

            var material = factory.Get("Hidden/Post FX/Grain");

            Assert.Same(material, factory.Get("Hidden/Post FX/Grain"));
            Assert.Equal("PostFX - Grain", material.name);
            Assert.Equal(HideFlags.DontSave, material.hideFlags);
            // Dispose is expected to destroy the cached material, so the next Get builds a new
            // one.
            factory.Dispose();
            Assert.False(material);
            Assert.NotSame(material, factory.Get("Hidden/Post FX/Grain"));
        }
    }
}
