/*
 * Shows or hides a highlight particle child as its parent object's renderer enters or leaves
 * camera view. HighlightExtensions adds this component to the parent and calls Initialize after
 * attaching the child. Initialize caches the child tagged "DangerIndicator" and its
 * DangerHighlight. The Unity visibility callbacks then toggle that child. A highlight whose mesh
 * lookup failed is never turned on, but it is always turned off.
 */
using Assets.HighlightDanger.Code;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.HighlightDanger
{
    public class HighlightDangerSaver : MonoBehaviour
    {
        private GameObject particleObject;
        private DangerHighlight highlight;

        public void Initialize()
        {
            // Takes only the first direct child with the tag; if none exists, particleObject is
            // null and the next line throws.
            particleObject = GetChildrenOfGameObject(this.transform).Where(x => x.CompareTag("DangerIndicator")).FirstOrDefault();
            highlight = particleObject.GetComponent<DangerHighlight>();
        }

        /// <summary>
        /// Unity calls this when the object's renderer becomes visible to any camera.
        /// </summary>
        private void OnBecameVisible()
        {
            if (particleObject != null && highlight != null && highlight.wasInitializedFine)
                particleObject.SetActive(true);
        }

        private void OnBecameInvisible()
        {
            if (particleObject != null)
                particleObject.SetActive(false);
        }

        /// <summary>
        /// Returns the first direct child, or null if there are none.
        /// </summary>
        public GameObject FindOnlyChild()
        {
            foreach (Transform child in this.transform)
            {
                return child.gameObject;
            }
            return null;
        }

        /// <summary>
        /// Lazily yields the direct children only, not deeper descendants.
        /// </summary>
        IEnumerable<GameObject> GetChildrenOfGameObject(Transform obj)
        {
            foreach (Transform item in obj.transform)
            {
                yield return item.gameObject;
            }
        }
    }
}
