/*
 * Empty MonoBehaviour subclass that declares no fields or methods.
 */
using UnityEngine;

namespace Assets.HighlightDanger.Code
{
    public class DANGER : MonoBehaviour
    {
    }
}
