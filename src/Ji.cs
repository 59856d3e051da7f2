/*
 * Two outcomes for the chicken: id 144 runs TakeYuWang, a fade chain that ends in game over, while
 * ActionS19 is a recoverable click that shows Egg, runs JiRun to JiRunEnd and restores XiaoFen.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Ji : BaseProp
{
    
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(144, TakeYuWang);
    }

    public void TakeYuWang()
    {
        CloseObj("XiaoFen");
        FadeOpen("XiaoFenZhua2", () => {
            GetComponent<Image>().enabled = false;

            OpenObj("JiCry");

            // The Fo fade starts inside the first fade's callback, so the two fades run one after
            // the other rather than together.
            FadeOpen("Fo", () => {
                StartDelety(0.2f, () => {
                    CloseObj("Fo");
                    OpenObj("FoNv");
                    OpenObj("Dian");

                    StartDelety(1, () => {
                        CloseObj("Dian");
                        CloseObj("XiaoFenZhua2");
                        OpenObj("XiaoFenZhua2Jiao");
                        GameOver("佛前忌荤");
                    });
                });
            });
        });
    }
    
    public void ActionS19()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        Singleton1<UIGameManager>.Instance.isGameStart = false;

        CloseObj("XiaoFen");
        FadeOpen("XiaoFenZhua", () => {
            GetComponent<Image>().enabled = false;

            OpenObj("Egg");
            
            OpenObj("JiRun");
            GetObj("JiRun").transform.DOMove(GetObj("JiRunEnd").transform.position, 1.5f).OnComplete(()=> {
                CloseObj("XiaoFenZhua");
                OpenObj("XiaoFen");

                // Re-enables input once the tween completes, so unlike the game-over paths play
                // goes on; other guarded actions stay blocked during the 1.5-second run.
                Singleton1<UIGameManager>.Instance.isGameStart = true;
            });
        });
    }
}
