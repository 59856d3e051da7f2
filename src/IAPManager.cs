/*
 * Shows a wait overlay during a purchase and hides it on success or failure. A successful purchase
 * also stores AdsAndTip as 1 in PlayerPrefs.
 */
using cn.sharesdk.unity3d;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour
{
    public GameObject wait;
    public void ShowWait()
    {
        wait.SetActive(true);
        // The overlay hides after five seconds even if no purchase callback arrives.
        Invoke("HideWait", 5);
    }
    public void HideWait()
    {
        wait.SetActive(false);
    }

    public void OnPuchaseComplete1(Product product)
    {
        HideWait();
        PlayerPrefs.SetInt("AdsAndTip", 1);
    }
    public void OnPuchaseFail(Product product, PurchaseFailureReason reason)
    {
        HideWait();
    }
}
