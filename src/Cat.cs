/*
 * Holds two outcomes for the cat prop: ActionS21 is a losing click that freezes input and chains a
 * fade into a game-over scene, while id 148 runs TakeFish once, swapping the cat image for the
 * CaEat, Bone2 and CatJump objects.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Cat : BaseProp
{
    

    public void ActionS21()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        // Cleared before the fade so no other isGameStart-guarded action can start during the
        // sequence; nothing in this class sets it back.
        Singleton1<UIGameManager>.Instance.isGameStart = false;

        CloseObj("XiaoFen");
        FadeOpen("XiaoFenShen", () => {

            StartDelety(0.5f ,()=> {
                GetComponent<Image>().enabled = false;

                OpenObj("CatZha");

                CloseObj("XiaoFenShen");
                OpenObj("XiaoFenGanGa");

                GameOver("炸毛");
            });

        }, 0.5f);
    }

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(148, TakeFish);
    }

    public void TakeFish()
    {
        GetComponent<Image>().enabled = false;

        OpenObj("CaEat");

        StartDelety(1 , ()=> {
            CloseObj("CaEat");

            OpenObj("Bone2");

            OpenObj("CatJump");

            StartDelety(0.2f , () => {
                CloseObj("CatJump");
            });
        });
    }
}
