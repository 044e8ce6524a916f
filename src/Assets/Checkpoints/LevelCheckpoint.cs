/*
 * Raises UPDATE_CHECKPOINT with isUnlocked when an object tagged Player enters this 2D trigger
 * while enabled, then disables itself so it fires once.
 */
#region

using UnityEngine;
using UnityEngine.SceneManagement;

#endregion

namespace Assets.Checkpoints
{
    class LevelCheckpoint : MonoBehaviour
    {
        public bool isUnlocked;
        public bool isEnabled = true;

        public delegate void Update_chkpnt(bool isUnlocked);
        public event Update_chkpnt UPDATE_CHECKPOINT;

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.gameObject.CompareTag("Player") && isEnabled && UPDATE_CHECKPOINT != null)
            {
                UPDATE_CHECKPOINT(isUnlocked);
                // If nothing is subscribed, the event is not raised and the flag stays set, so a
                // later entry can still fire.
                isEnabled = false;
            }
        }
    }
}
