/*
 * At in-game initialization, allows or blocks flares on the sibling LensFlareTrigger to match the
 * post-processing setting.
 */
using UnityEngine;
using Assets.Scripts.Statistics;
using Assets.Scripts.InGameInit; 

[RequireComponent(typeof(LensFlareTrigger))]
public class InitLensFlare : InitializeMeIngame
{
    public override void INITIALIZE(DataBank bank)
    {
        GetComponent<LensFlareTrigger>().flareAllowed = bank.Stats.Settings.PostProc_value;
    }
}
