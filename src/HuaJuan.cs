/*
 * Id 115 once enables the HuaJuan animator and raises scene.num; ActionS24 refuses to finish until
 * the count is above zero.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HuaJuan : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();

        ConstainIdOnce(115, ()=> {
            GetObj("HuaJuan").GetComponent<Animator>().enabled = true;
            Singleton1<UIGameManager>.Instance.scene.num ++;
        });
    }

    public void ActionS24()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        // Returns before freezing input, so an early click changes nothing: with num 0 it returns,
        // with num 1 it goes on to GameCompelete.
        if(Singleton1<UIGameManager>.Instance.scene.num <= 0) {
            return;
        }
        Singleton1<UIGameManager>.Instance.isGameStart = false;

        OpenObj("HuaJuan2");

        StartDelety(2, ()=> {
            GameCompelete("");
        });
    }
}
