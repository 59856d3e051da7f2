/*
 * Tap handler that runs only while isGameStart is true and XiaoFenFu2 is visible. It blocks input,
 * fades XiaoFenFu in, waits half a second, fades it out and then completes the level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Windows : BaseProp
{

    public void AcitonS10()
    {
        if (!Singleton1<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (!GetObj("XiaoFenFu2").activeSelf)
        {
            return;
        }
        Singleton1<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoFenFu2");
        FadeOpen("XiaoFenFu", () =>
        {
            StartDelety(0.5f, () =>
            {
                FadeClose("XiaoFenFu",()=> {
                    GameCompelete("");
                });
            });
        });
    }
}
