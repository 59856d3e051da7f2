/*
 * Clicking the branch while the game runs moves its Prop into the ItemPack, advances the tutorial
 * if one exists, and deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShuZhi : BaseProp
{
    public void TakeShuZhi()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        Singleton1<ItemPack>.Instance.PutIn(GetComponent<Prop>());

        if(Singleton<Tutorial>.Instance != null) {
            Singleton<Tutorial>.Instance.Next();
        }

        gameObject.SetActive(false);
    }
}
