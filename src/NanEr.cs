/*
 * On level 8 only, id 108 makes NanEr throw. Its Image is hidden behind NanErTou and Stone2 for
 * 0.5 s, then ShuZhi slides 0.5 s to ShuZhiEnd. Other levels ignore the id, which is registered
 * with ConstainIdRepeat.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class NanEr : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdRepeat(108, TakeStone);
    }

    public void TakeStone()
    {
        if (UIGameManager.Instance.currentLevel == 8)
        {
            TakeAway();
            GetObj("NanEr").GetComponent<Image>().enabled = false;
            OpenObj("NanErTou");
            OpenObj("Stone2");
            StartDelety(0.5f, () =>
            {
                CloseObj("NanErTou");
                GetObj("NanEr").GetComponent<Image>().enabled = true;
                GetObj("ShuZhi").transform.DOMove(GetObj("ShuZhiEnd").transform.position, 0.5f).OnComplete(() =>
                {
                    // ShuZhi takes clicks only after it lands.
                    GetObj("ShuZhi").GetComponent<Image>().raycastTarget = true;
                });
            });
        }
    }
}
