/*
 * DangerHighlight subtype that adds no members of its own.
 */
using UnityEngine;

namespace Assets.HighlightDanger.Code
{
    public class MeshDangerHighlight : DangerHighlight
    {
    }
}
