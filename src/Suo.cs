/*
 * Id 149, via ConstainIdOver, runs TakeDao, an animation ending in game over; id 128 once shows
 * SuoOpen and deactivates the lock object. DoorGod also registers 149, with ConstainIdOnce, for
 * its own TakeDao.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Suo : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(149, TakeDao);

        ConstainIdOnce(128, ()=> {
            OpenObj("SuoOpen");

            gameObject.SetActive(false);
        });
    }

    public void TakeDao()
    {
        CloseObj("XiaoFen");

        OpenObj("XiaoFenTakeDao");

        StartDelety(1, ()=> {
            OpenObj("Dian");

            StartDelety(1 , ()=> {
                CloseObj("Dian");

                OpenObj("XiaoFenJiao2");
                GameOver("禁止打击");
            });
        });
    }
}
