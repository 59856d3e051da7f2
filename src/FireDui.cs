/*
 * Accepts two items: id 156 runs TakeBreakLight, which shows Fire3 and ends in game over, and id
 * 157 runs TakeGoodLight, which reveals Light2 and ends in completion. Both swap the XiaoFen and
 * XiaoZi objects through nested StartDelety steps.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FireDui : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();

        ConstainIdOver(156, TakeBreakLight);
        ConstainIdOver(157, TakeGoodLight);
    }

    public void TakeBreakLight()
    {
        CloseObj("XiaoFen");
        OpenObj("XiaoFenTake");

        StartDelety(1,()=> {
            OpenObj("Fire3");

            StartDelety(1 , () => {
                CloseObj("XiaoFenTake");
                CloseObj("XiaoZi");
                OpenObj("XiaoZiGanGa");
                OpenObj("XiaoFenCry");

                GameOver("残次品");
            });
        });
    }

    public void TakeGoodLight()
    {
        CloseObj("XiaoFen");
        OpenObj("XiaoFenTake2");
        OpenObj("Light2");

        StartDelety(1 , ()=> {
            // Light2 was opened at the start, but its Image is switched on only here, one
            // StartDelety step later.
            GetObj("Light2").GetComponent<Image>().enabled =true;

            CloseObj("XiaoFenTake2");
            OpenObj("XiaoFen3");

            CloseObj("XiaoZi");
            OpenObj("XiaoZiRed");

            StartDelety(1 , ()=> {

                CloseObj("XiaoFen3");
                CloseObj("XiaoZiRed");
                CloseObj("XiaoFenTake2");

                OpenObj("XiaoZiBack");

                GameCompelete("尾声");
            });
        });
    }
}
