/*
 * Opens a fixed store URI through Application.OpenURL when GotoStore is called.
 */
using UnityEngine;

public class ForceStorePopUp : MonoBehaviour
{
    public void GotoStore()
    {
        Application.OpenURL("market://details?id=com.garteno.stickcricketlive");
    }
}
