/*
 * Scene-level test setup that runs in Awake. It attaches a highlight prefab to every object tagged
 * "DANGER", passing that object's optional effect colour. It then calls INITIALIZE, with a fresh
 * DataBank, on every object tagged "InGameInit" that has an InitializeMeIngame component.
 */
using System.Linq;
using UnityEngine;

namespace Assets.HighlightDanger.Code
{
    public class InitHighlight_TEST : MonoBehaviour
    {
        [SerializeField]
        private GameObject highlightPrefab;

        void Awake()
        {
            // With no prefab assigned, the init pass below is skipped too.
            if (highlightPrefab == null)
                return;

            var gameobjectsToHighlight = GameObject.FindGameObjectsWithTag("DANGER");
            foreach (var item in gameobjectsToHighlight)
            {
                highlightPrefab.InstantiateHighlightDanger(item.transform, item.GetComponent<DangerHighlightEffectColor>());
            }

            // Filters out tagged objects without the component so the call below cannot hit null.
            var initGameobjects = GameObject.FindGameObjectsWithTag("InGameInit").Where(x => x.GetComponent<Scripts.InGameInit.InitializeMeIngame>() != null);
            foreach (var item in initGameobjects)
            {
                item.GetComponent<Scripts.InGameInit.InitializeMeIngame>().INITIALIZE(new Scripts.Statistics.DataBank());
            }
        }
    }
}
