/*
 * Checks offerings on three areas sharing this script: ids 146, 109 and 145 are registered on each
 * instance, and each handler branches on gameObject.name. Right placements, 146 on BananaArea, 109
 * on AppleArea and 145 on LuArea, raise scene.num and call Cheack; swapping 146 and 109 freezes
 * input and ends in game over. At three or more, Cheack freezes input and plays the completion
 * sequence.
 */
using UnityEngine;
using System;
using Garlic;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Ying : BaseProp
{
    

    public override void PlayAction()
    {
        base.PlayAction();
        // All three handlers are registered on every instance; each branches on the area name, and
        // an unmatched name, such as 145 on AppleArea, does nothing.
        ConstainIdRepeat(146, TakeXiangJiao);
        ConstainIdRepeat(109, TakeApple);
        ConstainIdRepeat(145, TakeXiang);
    }

    public void TakeXiangJiao()
    {
        if(gameObject.name.Equals("AppleArea")) {
            TakeAway();

            // Wrong placement: input is frozen before the 1.5 wait so no guarded action can start
            // during the game-over sequence.
            Singleton1<UIGameManager>.Instance.isGameStart = false;

            OpenObj("Banana3");
            CloseObj("Fo");
            OpenObj("FoNu");
            OpenObj("Dian");
            
            StartDelety(1.5f, ()=> {
                CloseObj("Dian");
                CloseObj("XiaoFen");

                OpenObj("XiaoFenDian");

                CloseObj("XiaoZi");
                OpenObj("XiaoZiGanGa");

                CloseObj("XiaoZong"); 
                OpenObj("XiaoZongGanGa");

                GameOver("不敬");
            });
        } else if(gameObject.name.Equals("BananaArea")) {
            TakeAway();
            Singleton1<UIGameManager>.Instance.scene.num ++;

            OpenObj("Banana2");

            Cheack();
        }
    }

    public void TakeApple()
    {
        if(gameObject.name.Equals("BananaArea")) {
            TakeAway();

            Singleton1<UIGameManager>.Instance.isGameStart = false;

            OpenObj("Apple3");
            CloseObj("Fo");
            OpenObj("FoNu");
            OpenObj("Dian");
            
            StartDelety(1.5f, ()=> {
                CloseObj("Dian");
                CloseObj("XiaoFen");

                OpenObj("XiaoFenDian");

                CloseObj("XiaoZi");
                OpenObj("XiaoZiGanGa");

                CloseObj("XiaoZong"); 
                OpenObj("XiaoZongGanGa");

                GameOver("不敬");
            });
        } else if(gameObject.name.Equals("AppleArea")) {
            TakeAway();
            Singleton1<UIGameManager>.Instance.scene.num ++;
            OpenObj("Apple2");

            Cheack();
        }
    }

    public void TakeXiang()
    {
        if(gameObject.name.Equals("LuArea")) {
            TakeAway();
            Singleton1<UIGameManager>.Instance.scene.num ++;
            OpenObj("Xiang");

            Cheack();
        }
    }

    public void Cheack()
    {
        // Example: starting from 0, correct placements on BananaArea, AppleArea and LuArea in any
        // order take scene.num to 3, and the third call passes; a wrong placement never
        // increments, so it can't count toward the three.
        if(Singleton1<UIGameManager>.Instance.scene.num >= 3) {
            Singleton1<UIGameManager>.Instance.isGameStart = false;

            CloseObj("XiaoZi");
            OpenObj("XiaoZi3");

            StartDelety(1 , () => {
                CloseObj("XiaoZi3");
                OpenObj("XiaoZiFu");

                StartDelety(3, () => {
                    CloseObj("XiaoZiFu");
                    OpenObj("XiaoZi2");

                    StartDelety(1, () => {
                        CloseObj("XiaoFen");

                        OpenObj("XiaoFenCry");

                        StartDelety(1, () => {
                            CloseObj("XiaoZi2");
                            CloseObj("XiaoFenCry");

                            OpenObj("XiaoZiBao");

                            CloseObj("XiaoZong");
                            OpenObj("XiaoZonSmile");

                            StartDelety(1, () => {
                                // The FadeClose of Fo is scheduled one step later, while
                                // GameCompelete below runs right away in the same callback.
                                FadeClose("Fo");
                            });
                            GameCompelete("恢复");
                        });
                    });
                });
            });
        }
    }




}
