/*
 * Clicking while the game runs hides this button's image, shows Btn2 and slides Tv to TvEnd over
 * 1.5 seconds, and only then makes Kuang clickable.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Btn : BaseProp
{
    public void ActionS24()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        GetComponent<Image>().enabled = false;

        OpenObj("Btn2");

        GetObj("Tv").transform.DOMove(GetObj("TvEnd").transform.position, 1.5f).OnComplete(()=> {
            OpenImageRaycast(GetObj("Kuang"));
        });
    }
}
