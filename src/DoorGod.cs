/*
 * Gives the door prop two paths: id 149 once runs TakeDao, which shows RMen2, puts this object's
 * Prop into the ItemPack and deactivates it; ActionS21 freezes input and plays a staged swap of
 * objects ending in game over.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class DoorGod : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(149, TakeDao);
    }


    public void TakeDao()
    {
        OpenObj("RMen2");
        Singleton1<ItemPack>.Instance.PutIn(GetComponent<Prop>());
        // Deactivated after PutIn, so the scene copy disappears only once its Prop has been handed
        // to the pack.
        gameObject.SetActive(false);
    }

    public void ActionS21()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        Singleton1<UIGameManager>.Instance.isGameStart = false;

        CloseObj("XiaoFen");
        FadeOpen("XiaoFenBack", () => {
            StartDelety(0.5f, () => {
                GetComponent<Image>().enabled = false;

                OpenObj("RMenA");

                // Each nested StartDelety step is scheduled only when the previous one runs, so
                // these swaps always happen in this order.
                StartDelety(1, () => {
                    CloseObj("XiaoFenBack");
                    
                    OpenObj("XiaoFenShao");

                    StartDelety(1, () => {
                        CloseObj("XiaoFenShao");

                        OpenObj("XiaoFenBackJiao");

                        CloseObj("XiaoZi");
                        OpenObj("XiaoZiGanGa");

                        CloseObj("XiaoZong");
                        OpenObj("XiaoZongGanGa");

                        GameOver("门神");
                    });
                });
            });
        }, 0.5f);
    }
}
