/*
 * Destroys its own game object when KillInfoText is called.
 */
using UnityEngine;
using UnityEngine.UI;
public class KillinfotextSC : MonoBehaviour
{
    public void KillInfoText()
    {
        Destroy(gameObject);
    }
}
