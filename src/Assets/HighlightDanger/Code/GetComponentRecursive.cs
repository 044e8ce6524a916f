/*
 * Despite its name, this lookup is not recursive: it checks the parent, then each direct child of
 * the parent, and returns the first match or null.
 */
using UnityEngine;

namespace Assets.HighlightDanger.Code
{
    public static class GetComponentRecursive
    {
        public static T GetComponentFromParentRecursive<T>(this GameObject g) where T : Component
        {
            // Requires a parent; a root object has a null parent, and this line throws.
            if (g.transform.parent.GetComponent<T>() != null)
                return g.transform.parent.GetComponent<T>();
            foreach (Transform t in g.transform.parent.transform)
            {
                if (t.GetComponent<T>() != null)
                    return t.GetComponent<T>();
            }
            return default(T);
        }
    }
}
