/*
 * Clicking the hole stops it taking raycasts so it can't be clicked twice, then fades Apple in and
 * makes Apple clickable only when the fade ends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class LaoShuHole : BaseProp
{
    public void Action()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        CloseImageRaycast(gameObject);
        OpenImage(GetObj("Apple"));
        FadeOpen(GetObj("Apple") , ()=> {
            OpenImageRaycast(GetObj("Apple"));
        });
    }
}
