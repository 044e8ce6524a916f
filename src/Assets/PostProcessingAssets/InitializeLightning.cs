/*
 * Sets up the sibling Lightning component at in-game initialization. Lightning first runs its own
 * setup, then it is given the object tagged MainCamera, the post-processing flag and the settings
 * for its sound effect.
 */
using UnityEngine;
using Assets.Scripts.Statistics;
using Assets.Scripts.InGameInit;

namespace Assets.PostProcessingAssets
{
    [RequireComponent(typeof(Lightning))]
    public class InitializeLightning : InitializeMeIngame
    {
        public override void INITIALIZE(DataBank bank)
        {
            Lightning lit = GetComponent<Lightning>();
            lit.InitializeSelf();
            lit.mainCam = GameObject.FindGameObjectWithTag("MainCamera");
            lit.ALLOWED = bank.Stats.Settings.PostProc_value;
            lit.lightningSFX.InitMe(bank.Stats.Settings);
        }
    }
}
