/*
 * Turns the attached Light on or off at in-game initialization to match the data bank's
 * post-processing setting.
 */
using UnityEngine;
using Assets.Scripts.InGameInit;
using Assets.Scripts.Statistics;

namespace Assets.PostProcessingAssets
{
    [RequireComponent(typeof(Light))]
    public class EnableLensFlare : InitializeMeIngame
    {
        public override void INITIALIZE(DataBank bank)
        {
            GetComponent<Light>().enabled = bank.Stats.Settings.PostProc_value;
        }
    }
}
