/*
 * Clicking the dog while the game runs hides its image and starts two one-second tweens at once:
 * DogRun moves to DogRunEnd and disappears, and Bone2 drops to Bone's height and then becomes
 * clickable.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Dog : BaseProp
{
    public void ActionS19()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        GetComponent<Image>().enabled = false;

        OpenObj("DogRun");
        GetObj("DogRun").transform.DOMove(GetObj("DogRunEnd").transform.position, 1).OnComplete(()=> {
            CloseObj("DogRun");
        });
        GetObj("Bone2").transform.DOMoveY(GetObj("Bone").transform.position.y, 1).OnComplete(()=> {
            OpenImageRaycast(GetObj("Bone2"));
        });
    }
}
