/*
 * Clicking Kuang while the game runs freezes input, shows Kuang2 and calls GameCompelete with an
 * empty label after StartDelety with 2.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Kuang : BaseProp
{
    public void ActionS24()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        Singleton1<UIGameManager>.Instance.isGameStart = false;

        OpenObj("Kuang2");

        StartDelety(2, ()=> {
            GameCompelete("");
        });
    }
}
