/*
 * ActionS3 is a losing click whose animation depends on which of XiaoFenZhan or XiaoFenZhanNo is
 * active; both branches fade out a back-view object, then show XiaoEr and end in the same game
 * over. Id 106, registered with ConstainIdOver, runs TakeYinZi, which plays the XiaoFenZhanNo exit
 * and calls GameCompelete.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class KeZhan : BaseProp
{

    public void ActionS3()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        Singleton1<UIGameManager>.Instance.isGameStart = false;

        if(GetObj("XiaoFenZhan").activeSelf) {
            CloseObj("XiaoFenZhan");
            OpenObj("XiaoFenZhanBack");

            StartDelety(0.5f ,()=> {
                FadeClose(GetObj("XiaoFenZhanBack"), () => {

                    StartDelety(1, () => {
                        OpenObj("XiaoFenZhanGanGa2");

                        OpenObj("XiaoEr");

                        GameOver("身无分文");

                    });

                });
            });
            // Returns so the XiaoFenZhanNo branch can't also run when both objects are active.
            return;
        }

        // Only reached when XiaoFenZhan was inactive.
        if(GetObj("XiaoFenZhanNo").activeSelf) {
            CloseObj("XiaoFenZhanNo");
            OpenObj("XiaoFenZhanNoBack");

            StartDelety(0.5f ,()=> {
                FadeClose(GetObj("XiaoFenZhanNoBack"), () => {

                    StartDelety(1, () => {
                        OpenObj("XiaoFenZhanNoGanGa2");

                        OpenObj("XiaoEr");

                        GameOver("身无分文");

                    });

                });
            });
        }
    }

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(106, TakeYinZi);
    }

    public void TakeYinZi()
    {
        // Goes straight to the XiaoFenZhanNo pose; unlike ActionS3 it does not check activeSelf
        // first.
        CloseObj("XiaoFenZhanNo");
        OpenObj("XiaoFenZhanNoBack");

        StartDelety(0.5f ,()=> {
            FadeClose(GetObj("XiaoFenZhanNoBack"), () => {
                GameCompelete("");
            });
        });
    }
}
