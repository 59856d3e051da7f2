/*
 * On its action, ConstainIdOver with id 127 shows the too-small toy boat and fails the level,
 * while id 126 reveals ChuanGood once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Water : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(127, ShowWanJuChuan);
        ConstainIdOnce(126, () =>
        {
            OpenObj("ChuanGood");
        });
      
    }

    void ShowWanJuChuan()
    {
        OpenObj("WanJuChuan");
        CloseObj("ZhengChang");
        OpenObj("GanGa");
        CloseObj("XiaoFen");
        OpenObj("XiaoFenGanGa2");
        GameOver("太小了");
    }
}
