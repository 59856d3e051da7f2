/*
 * Handles the old man's reactions to item 113 (through the base class's once variant) and item 112
 * (through the repeat variant), plus a level-14 tap. Each path clears UIGameManager.isGameStart
 * before a chain of StartDelety steps and DOTween moves that ends in GameOver or GameCompelete.
 */
using DG.Tweening;
using UnityEngine;

public class LaoTou : BaseProp
{

    public override void PlayAction()
    {
        base.PlayAction();

        ConstainIdOnce(113, TakePhone);

        ConstainIdRepeat(112, TakeJian);

    }

    private void TakePhone()
    {

        // Checking the flag here ignores the phone if another sequence has already ended play.
        if (!Singleton1<UIGameManager>.Instance.isGameStart) return;
        Singleton1<UIGameManager>.Instance.isGameStart = false;


        CloseObj("XiaoFen");
        OpenObj("XiaoFenDi");

        StartDelety(1f, () => {
            CloseObj("XiaoFenDi");
            OpenObj("XiaoFen");

            GetComponent<UnityEngine.UI.Image>().enabled = false;

            OpenObj("LaoTouXiao");

            // The delays are 1 s, 1 s and then 0.2 s. GameOver follows 1 s into XiaoZong's 1.5 s
            // move, about 3.2 s after the drop, so the move is still running when the level ends.
            StartDelety(1f, () => {

                OpenObj("LaoTouHuiJian");

                StartDelety(.2f, () => {

                    GetObj("XiaoZong").transform.DOMove(GetObj("XiaoZongEnd").transform.position, 1.5f);

                    StartDelety(1f, () => {
                        GameOver("反派");
                    });

                });

            });

        });
    }

    public void TakeJian()
    {
        // Outside level 16, or once play has stopped, the sword is ignored.
        if (Singleton1<UIGameManager>.Instance.currentLevel == 16 && Singleton1<UIGameManager>.Instance.isGameStart)
        {
            Singleton1<UIGameManager>.Instance.isGameStart = false;
            // TakeAway runs only on level 16 while play is active.
            TakeAway();

            CloseObj("XiaoZi");
            OpenObj("XiaoZiTakeJian");

            StartDelety(1f, () => {

                    GetComponent<UnityEngine.UI.Image>().enabled = false;

                    OpenObj("LaoTou2");
                    OpenObj("JianGuang");

                    StartDelety(1.5f, () => {

                        OpenObj("ShiFu");

                        // The 2 s delay wraps a 1 s delay, so Hei appears 3 s after ShiFu.
                        StartDelety(2f, () => {

                            StartDelety(1f, () => {
                                CloseObj("LaoTou2");
                                OpenObj("Hei");


                                // The effect is played only when a SoundManager instance exists.
                                if (Singleton1<SoundManager>.Instance != null)
                                {
                                    Singleton1<SoundManager>.Instance.PlayEffect(SoundType.HeiYing);
                                }

                                // The level completes from the move's OnComplete callback, so
                                // completion waits for the full 1 s flight of Hei to HeiEnd.
                                GetObj("Hei").transform.DOMove(GetObj("HeiEnd").transform.position, 1f).OnComplete(() => {
                                    CloseObj("Hei");
                                    GameCompelete("白发");
                                });

                            });




                        });


                    });

            });

            




        }
    }

    public void ActionS14()
    {
        if (!Singleton1<UIGameManager>.Instance.isGameStart) return;
        Singleton1<UIGameManager>.Instance.isGameStart = false;
        OpenObj("Black");

        StartDelety(1f, () => {
            CloseObj("Black");
            CloseObj("NanEr");
            OpenObj("NanErDown");
            // Ends the level with an empty result key after the 1 s black screen.
            GameOver("");
        });
    }
}
