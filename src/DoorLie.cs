/*
 * Counts door pieces placed into four areas: ids 158 to 161 each map to one Sui method, which acts
 * only on the matching DoorNArea object, so a piece dropped on another area is ignored. Each match
 * bumps the shared scene.num and calls Check, which at four or more plays the opening sequence,
 * completes the game and saves S23.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class DoorLie : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        // Every DoorLie instance registers all four handlers; the name checks below decide which
        // one actually does anything on this object.
        ConstainIdRepeat(158, Sui1);
        ConstainIdRepeat(159, Sui2);
        ConstainIdRepeat(160, Sui3);
        ConstainIdRepeat(161, Sui4);
    }

    public void Sui1()
    {
        if(gameObject.name.Equals("Door1Area")) {
            TakeAway();

            OpenObj("Door1");
            Singleton1<UIGameManager>.Instance.scene.num ++;
            Check();
        }
    }

    public void Sui2()
    {
        if(gameObject.name.Equals("Door2Area")) {
            TakeAway();

            OpenObj("Door2");
            Singleton1<UIGameManager>.Instance.scene.num ++;
            Check();
        }
    }

    public void Sui3()
    {
        if(gameObject.name.Equals("Door3Area")) {
            TakeAway();

            OpenObj("Door3");
            Singleton1<UIGameManager>.Instance.scene.num ++;
            Check();
        }
    }

    public void Sui4()
    {
        if(gameObject.name.Equals("Door4Area")) {
            TakeAway();

            OpenObj("Door4");
            Singleton1<UIGameManager>.Instance.scene.num ++;
            Check();
        }
    }

    public void Check()
    {
        // Example: if scene.num starts at 0, the four placements take it to 1, 2, 3, 4 and only
        // the fourth Check passes; scene.num is shared, so increments from other props in the same
        // scene count too.
        if(Singleton1<UIGameManager>.Instance.scene.num >= 4) {
            CloseImage(GetObj("Door"));
            CloseImage(GetObj("LeftBg"));
            OpenObj("LeftBg2");

            StartDelety(1, () => {
                OpenObj("DoorOpen");
                OpenObj("Xuan");

                StartDelety(1, () => {
                    CloseObj("XiaoFen");
                    CloseObj("XiaoZi");

                    OpenObj("XiaoFenBack");
                    OpenObj("XiaoZiBack");

                    StartDelety(1, () => {
                        FadeClose("XiaoFenBack");
                        FadeClose("XiaoZiBack" , ()=> {
                            GameCompelete("回归");
                            PlayerPrefs.SetInt("S23", 1);
                        });

                    });
                });
            });
        }
    }
}
