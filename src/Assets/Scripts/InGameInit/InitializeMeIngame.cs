using UnityEngine;
using Assets.Scripts.Statistics;

namespace Assets.Scripts.InGameInit
{
    /// <summary>
    /// A component that sets itself up from the player's data when the level starts.
    /// </summary>
    public abstract class InitializeMeIngame : MonoBehaviour
    {
        public abstract void INITIALIZE(DataBank bank);
    }
}
