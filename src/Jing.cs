/*
 * ActionS22 is a losing click that freezes input and swaps XiaoFen objects through two StartDelety
 * steps into game over; id 106 once runs TakeYin, which only shows Jin2.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Jing : BaseProp
{

    public void ActionS22()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        Singleton1<UIGameManager>.Instance.isGameStart = false;

        CloseObj("XiaoFen");
        OpenObj("XiaoFen2");

        StartDelety(1, () => {
            OpenObj("ZhenZiSHou");
            CloseObj("XiaoFen2");

            OpenObj("XiaoFenJingHuang");

            // The longest wait in this class, 4, keeps XiaoFenJingHuang on screen before
            // XiaoFen2Down and game over.
            StartDelety(4, () => {
                CloseObj("XiaoFenJingHuang");
                OpenObj("XiaoFen2Down");

                GameOver("恐怖片");
            });

        });
    }

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(106 , TakeYin);
    }

    public void TakeYin()
    {
        OpenObj("Jin2");
    }
}
