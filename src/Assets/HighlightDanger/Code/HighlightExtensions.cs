/*
 * Spawns a danger highlight prefab as a child of a target object and makes it ready for
 * visibility-driven display. The clone is reset to the parent's local origin and sized from the
 * parent's renderer bounds. Next come mesh setup through DangerHighlight and the optional colour.
 * A HighlightDangerSaver is then added to the parent and initialized after the child exists, so it
 * can find the clone by tag. The clone is returned inactive; the saver activates it when the
 * parent becomes visible.
 */
using UnityEngine;

namespace Assets.HighlightDanger.Code
{
    public static class HighlightExtensions
    {
        public static GameObject InstantiateHighlightDanger(this GameObject prototype, Transform parent, DangerHighlightEffectColor effectColor)
        {
            if (prototype == null)
                return null;

            GameObject highlightInstance = Object.Instantiate(prototype);

            // Parenting must precede the saver's Initialize, which searches the parent's children.
            highlightInstance.transform.parent = parent.transform;
            highlightInstance.transform.localPosition = Vector3.zero;
            highlightInstance.transform.localRotation = Quaternion.identity;
            highlightInstance.transform.localScale = Vector3.one;
            parent.gameObject.AddComponent<HighlightDangerSaver>();

            try
            {
                float mult = highlightInstance.GetComponent<ParticleSystem>().main.startSizeMultiplier;
                Vector3 parentSize = parent.GetComponent<Renderer>().bounds.size;
                var main = highlightInstance.GetComponent<ParticleSystem>().main;
                // Particle size is the mean of the parent's X and Y bounds times the prefab
                // multiplier, for example (2 + 4) / 2 × 1.5 = 4.5.
                main.startSize = new ParticleSystem.MinMaxCurve(((parentSize.x + parentSize.y) / 2) * mult, main.startSize.curve);
            }
            catch { }

            var dh = highlightInstance.GetComponent<DangerHighlight>();
            if (dh != null)
            {
                dh.Initialize();
            }

            if (effectColor != null)
            {
                highlightInstance.GetComponent<DangerHighlight>().SetHighlightColor(effectColor.HighlightColor);
            }

            var hds = parent.GetComponent<HighlightDangerSaver>();
            if (hds != null)
            {
                hds.Initialize();
            }

            // Stays hidden until the saver's OnBecameVisible activates it.
            highlightInstance.SetActive(false);
            return highlightInstance;
        }
    }
}
