/*
 * When this prop's action fires, ConstainIdOver with id 129 runs ShowKey. ShowKey swaps character
 * objects, starts the cage Animator, and after one second completes the level.
 */
using UnityEngine;
using UnityEngine.UI;
public class Box : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(129, ShowKey);
    }
    public void ShowKey()
    {
        OpenObj("Ye2");
        GetObj("LongZiFront").GetComponent<Animator>().enabled = true;
        CloseObj("XiaoFen");
        OpenObj("XiaoFenHappy");
        StartDelety(1, () =>
        {
            CloseObj("XiaoFenHappy");
            CloseObj("XiaoZi");
            OpenObj("NvZhuBao");
            GameCompelete("解救");
        });
    }
}
