/*
 * Serialized colour that HighlightExtensions passes to the highlight's particle start colour.
 */
using UnityEngine;

namespace Assets.HighlightDanger.Code
{
    public class DangerHighlightEffectColor : MonoBehaviour
    {
        public Color HighlightColor;
    }
}
