/*
 * Id 140 once shows XiaoZongBang and id 113 once shows XiaoZongJu; both then deactivate this
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class XiaoZong : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();

        ConstainIdOnce(140, () => {
            OpenObj("XiaoZongBang");

            gameObject.SetActive(false);
        });

        ConstainIdOnce(113, () => {
            OpenObj("XiaoZongJu");
            
            // Mask is faded only when it is active and currentPosition is 1, the same index
            // MaskChange2 reads from imagePosition.
            if (GetObj("Mask").activeSelf && Singleton1<UIGameManager>.Instance.currentPosition == 1)
            {
                FadeClose(GetObj("Mask"));
            }

            gameObject.SetActive(false);
        });
    }
}
