/*
 * Runs the sibling InitHighlight with a newly constructed DataBank instead of a supplied one.
 */
using UnityEngine;

namespace Assets.HighlightDanger.Code
{
    public class InitHighlightWrapper : MonoBehaviour
    {
        public void InitializeHighlightWrapper()
        {
            this.GetComponent<InitHighlight>().INITIALIZE(new Scripts.Statistics.DataBank());
        }
    }
}
