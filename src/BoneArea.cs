/*
 * Reacts to id 148 once: TakeBone shows Bone, then in a StartDelety callback shows Key and tweens
 * ShiZi onto ShiZiEnd over two seconds, hiding ShiZi when the tween completes.
 */
using UnityEngine;
using UnityEngine.UI;
using Garlic;
using DG.Tweening;

public class BoneArea : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(148 , TakeBone);
    }

    public void TakeBone()
    {
        OpenObj("Bone");

        StartDelety(1, ()=> {
            OpenObj("Key");

            GetObj("ShiZi").transform.DOMove(GetObj("ShiZiEnd").transform.position, 2).OnComplete(()=> {
                CloseObj("ShiZi");
            });
        });
    }
}
