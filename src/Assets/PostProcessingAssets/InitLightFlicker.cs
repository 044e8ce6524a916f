/*
 * At in-game initialization, copies the post-processing setting into the sibling LightFlicker, so
 * that it flickers only while the setting is true.
 */
using UnityEngine;
using Assets.Scripts.Statistics;
using Assets.Scripts.InGameInit;

namespace Assets.PostProcessingAssets
{
    [RequireComponent(typeof(LightFlicker))]
    public class InitLightFlicker : InitializeMeIngame
    {
        public override void INITIALIZE(DataBank bank)
        {
            GetComponent<LightFlicker>().postProcAllowed = bank.Stats.Settings.PostProc_value;
        }
    }
}
