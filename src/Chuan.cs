/*
 * Holds two tap handlers for the boat scene: ActionLittleS11 ends the level as a failure and
 * ActionS11 ends it as a success. Each returns early unless isGameStart is true and then clears it
 * at once, so a second tap, or another prop's handler, cannot start a sequence while one is
 * running. The steps are chained through fade, delay and tween callbacks, so each state change
 * waits for the animation before it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Chuan : BaseProp
{
    public void ActionLittleS11()
    {
        if (!Singleton1<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton1<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoFen");
        FadeOpen("XiaoFen2", () =>
        {
            StartDelety(0.5f, () =>
            {
                // Hiding this object's Image leaves LittleChuan2 as the only boat shown.
                GetComponent<Image>().enabled = false;
                OpenObj("LittleChuan2");
                CloseObj("XiaoFen2");
                OpenObj("XiaoFenGanGa");
                CloseObj("ZhengChang");
                OpenObj("GanGa");
                StartDelety(1, () =>
                    {
                        CloseObj("LittleChuan2");
                        CloseObj("XiaoFenGanGa");
                        OpenObj("XiaoFenYan");
                        GameOver("沉没");
                    });
            });
          
        });

    }


    public void ActionS11()
    {
        if (!Singleton1<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton1<UIGameManager>.Instance.isGameStart = false;
        CloseObj("NanEr");
        CloseObj("XiaoZong");
        OpenObj("NanErAndXIaoZong");
       FadeClose(GetObj("NanErAndXIaoZong"),()=> {
           CloseObj("XiaoFen");
           CloseObj("XiaoZi");
           OpenObj("XIaoZiAnDXiaoFen");
           FadeClose(GetObj("XIaoZiAnDXiaoFen"), () =>
         {
             // The boat moves to ChuanGoodEnd over two seconds, and only after both character-pair
             // images have faded out.
             GetObj("ChuanGood").transform.DOMove(GetObj("ChuanGoodEnd").transform.position, 2).OnComplete(() =>
             {
                 GetComponent<Image>().enabled = false;
                 CloseObj("XiaoHei");
                 OpenObj("XiaoHei2");
                 GameCompelete("乘船");
             });
         });
       });
    }
}
