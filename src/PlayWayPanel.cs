/*
 * Deactivates the panel's own GameObject whenever Close is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayWayPanel : MonoBehaviour
{
    public void Close() {
        this.gameObject.SetActive(false);
    }
}
