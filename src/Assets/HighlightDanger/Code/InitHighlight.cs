/*
 * In-game initializer that sets up the attached DangerHighlight only when the bank's gameplay
 * settings have highlights turned on.
 */
using UnityEngine;

namespace Assets.HighlightDanger.Code
{
    [RequireComponent(typeof(DangerHighlight))]
    public class InitHighlight : Scripts.InGameInit.InitializeMeIngame
    {
        public override void INITIALIZE(Scripts.Statistics.DataBank bank)
        { 
            if (bank.Stats.GamePlaySettings.highlights)
            {
                this.GetComponent<DangerHighlight>().Initialize();
            }
        }
    }
}
