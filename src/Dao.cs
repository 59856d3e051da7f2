/*
 * Runs only while isGameStart is true, and clears it first. It swaps XiaoFen for a hit pose and
 * starts the Dao Animator, then after 0.6 seconds shows the fallen pose and ends the level as
 * failed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dao : BaseProp
{

    public void ActionS12()
    {
        if (!Singleton1<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton1<UIGameManager>.Instance.isGameStart = false;

        CloseObj("XiaoFen");
        OpenObj("XiaoFenBei");
        GetObj("Dao").GetComponent<Animator>().enabled = true;
        StartDelety(0.6f, () =>
        {
            CloseObj("XiaoFenBei");
            OpenObj("XiaoFenBeiDown");
            GameOver("意外事故");
        });
    }

}
