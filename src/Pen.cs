/*
 * Tap handler that swaps in the burning pose and ends the level as failed, without checking
 * isGameStart.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pen : BaseProp
{
    public void ActionS10()
    {
        CloseObj("XiaoFen");
        OpenObj("XiaoFenFire");
        GameOver("易燃物");
    }
}
