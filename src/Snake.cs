/*
 * Clicking the snake while the game runs freezes input, shows XiaoFen2Shen, then in a StartDelety
 * step hides the snake image, shows XiaoFen2Shen2 and Sanke, and ends in game over.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Snake : BaseProp
{
    public void ActionS22()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        Singleton1<UIGameManager>.Instance.isGameStart = false;

        CloseObj("XiaoFen");
        OpenObj("XiaoFen2Shen");

        StartDelety(1, () => {
            GetComponent<Image>().enabled = false;

            CloseObj("XiaoFen2Shen");
            OpenObj("XiaoFen2Shen2");
            OpenObj("Sanke");

            GameOver("毒蛇");
        });
    }
}
