/*
 * Handles items given to the child: ids 142 and 141, via ConstainIdOver, run TakeBone and
 * TakeJiDan, which differ only in the objects shown first and both end in game over with an empty
 * label. Id 143 once hides the child image, shows XiaoErJiTUi and puts this object's Prop into the
 * ItemPack.
 */
using UnityEngine;
using UnityEngine.UI;
using Garlic;
using DG.Tweening;

public class XiaoHai : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(142, TakeBone);
        ConstainIdOver(141, TakeJiDan);

        ConstainIdOnce(143, ()=> {
            GetComponent<Image>().enabled = false;

            OpenObj("XiaoErJiTUi");
            // The object stays active after PutIn, unlike ShuZhi and DoorGod, which deactivate
            // theirs.
            Singleton1<ItemPack>.Instance.PutIn(GetComponent<Prop>());
        });

    }

    public void TakeBone()
    {
        CloseObj("XiaoFen");

        OpenObj("Bone3");
        OpenObj("Bone4");

        OpenObj("XiaoFenDi");

        // The child image is hidden and XiaoECry shown one StartDelety step after the items
        // appear; the GanGa swaps follow 0.5 later.
        StartDelety(1 , () => {
            GetComponent<Image>().enabled = false;

            OpenObj("XiaoECry");

            StartDelety(0.5f , ()=> {
                CloseObj("XiaoFenDi");
                OpenObj("XiaoFenGanGa");

                CloseObj("XiaoZi");
                OpenObj("XiaoZiGanGa");

                CloseObj("XiaoZong");
                OpenObj("XiaoZonGanGa");

                GameOver("");
            });
        });
    }

    public void TakeJiDan()
    {
        CloseObj("XiaoFen");

        OpenObj("Ji3");
        OpenObj("Ji4");

        OpenObj("XiaoFenDi");

        StartDelety(1 , () => {
            GetComponent<Image>().enabled = false;

            OpenObj("XiaoECry");

            StartDelety(0.5f , ()=> {
                CloseObj("XiaoFenDi");
                OpenObj("XiaoFenGanGa");

                CloseObj("XiaoZi");
                OpenObj("XiaoZiGanGa");

                CloseObj("XiaoZong");
                OpenObj("XiaoZonGanGa");

                GameOver("");
            });
        });
    }
}
