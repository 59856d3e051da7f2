/*
 * Runs the door's level-specific tap handlers and its reaction to item 128, each one a timed chain
 * of show and hide steps ending in GameOver or GameCompelete with a result key. Every handler
 * reads the shared UIGameManager.isGameStart flag and clears it before any delay, so only one
 * sequence can run at a time and later taps are ignored. TakeKey swaps SuoClose for SuoOpen on
 * level 19, and ActionS19 and ActionS21 both require SuoOpen to be active. Chained StartDelety,
 * FadeOpen and FadeClose callbacks set the order and timing of each sequence.
 */
using UnityEngine;

public class Door : BaseProp
{

    public void ActionS12()
    {
        // Clearing the flag before the delays stops a second tap from starting the same chain
        // again while it is still running.
        if (!Singleton1<UIGameManager>.Instance.isGameStart) return;
            Singleton1<UIGameManager>.Instance.isGameStart = false;

        CloseObj("XiaoFen");
        OpenObj("XiaoFen2");

        // The two nested 0.5 s delays put GameOver about 1 s after the tap.
        StartDelety(.5f, () => {
            CloseObj("AnDaoNo");
            OpenObj("AnDao");
            CloseObj("XiaoFen2");
            OpenObj("XiaoFen2Jing");

            StartDelety(.5f, () => { 
            GameOver("陷阱");
            });

        });

    }

    public override void PlayAction()
    {
        base.PlayAction();

        // Registers TakeKey for item id 128 through the base class's repeat variant.
        ConstainIdRepeat(128, TakeKey);

    }

    public void TakeKey()
    {
        // On any level other than 19 the item has no effect here.
        if (Singleton1<UIGameManager>.Instance.currentLevel == 19)
        {
            TakeAway();

            // The SuoOpen object's activeSelf is the lock state that ActionS19 and ActionS21 test.
            CloseObj("SuoClose");
            OpenObj("SuoOpen");
        }
    }

    public void ActionS19()
    {
        // A tap while the lock is still closed leaves the level playable.
        if (Singleton1<UIGameManager>.Instance.isGameStart && GetObj("SuoOpen").activeSelf)
        {
            Singleton1<UIGameManager>.Instance.isGameStart = false;

            CloseObj("XiaoFen");
            // Each stage waits for its FadeOpen callback plus a 0.5 s delay before starting the
            // next one, so the three stages run strictly one after another.
            FadeOpen("XiaoFenBack", () => {
                StartDelety(.5f, () => {

                    // Hides this object's own Image so that DoorOpen is seen in its place.
                    GetComponent<UnityEngine.UI.Image>().enabled = false;
                    OpenObj("DoorOpen");
                    

                    StartDelety(.5f, () => {

                        CloseObj("XiaoFenBack");

                        CloseObj("XiaoZi");

                        FadeOpen("XiaoZiBack", () => {
                            StartDelety(.5f, () => {
                                CloseObj("XiaoZiBack");
                                CloseObj("XiaoZong");

                                FadeOpen("XiaoZongBack", () => {

                                    StartDelety(.5f, () => {
                                        CloseObj("XiaoZongBack");

                                        GameCompelete("拜佛");



                                    });


                                });

                            });

                        });





                    });

                });

            });
        }
    }

    public void ActionS21()
    {
        if (!Singleton1<UIGameManager>.Instance.isGameStart) return;
        // The lock is checked before the flag is cleared, so a tap on a closed lock leaves the
        // level playable.
        if (!GetObj("SuoOpen").activeSelf) return;
            Singleton1<UIGameManager>.Instance.isGameStart = false;

        CloseObj("XiaoZong");
        OpenObj("XiaoZongBack");

        StartDelety(.5f, () => {

            CloseImage(GetObj("Door"));
            CloseObj("LMen");
            CloseObj("RMen2");
            OpenObj("DoorOpen");

            FadeClose("XiaoZongBack", () => {

                StartDelety(.5f, () => {
                    FadeClose("XiaoZi");
                    FadeClose("XiaoFen",()=> {
                        // Waits 1 s after XiaoFen has finished fading before XiaoZongPhone is
                        // shown and the level completes.
                        StartDelety(1f,()=>{
                            OpenObj("XiaoZongPhone");
                            GameCompelete("分别");
                        });
                    });


                });

            });
        });
    }

    public void ActionS23()
    {
        if (!Singleton1<UIGameManager>.Instance.isGameStart) return;
        Singleton1<UIGameManager>.Instance.isGameStart = false;

        CloseObj("XiaoFen");
        CloseObj("XiaoZi");
        OpenObj("XiaoFenBack2");
        OpenObj("XiaoZiBack2");

        StartDelety(1f, () => {
            FadeClose("XiaoFenBack2");
            FadeClose("XiaoZiBack2",()=> {
                // Writes 0 under the "S23" preference key before the completion call.
                PlayerPrefs.SetInt("S23", 0);
                GameCompelete("依留");

            });
        });
    }
}
