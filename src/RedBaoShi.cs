/*
 * Drives the gem puzzle. A tap on the gem either pushes it into the ItemPack or plays the fish
 * animation, depending on the counter UIGameManager.scene.num. Dropping item 133 (blue) or 134
 * (red) shows a gem in slot 1 when this object is named "Area1" and in slot 2 otherwise, then
 * CheckBaoShi tests the combination. Blue in 1 with red in 2 completes the level, and blue in 2
 * with red in 1 ends it in GameOver.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class RedBaoShi : BaseProp
{

    public void Action()
    {
        if (!Singleton1<UIGameManager>.Instance.isGameStart) return;
        Singleton1<UIGameManager>.Instance.isGameStart = false;



        // scene.num counts fish attempts. The first tap (num 0) plays the fish and raises num to
        // 1, and a later tap collects the gem.
        if (Singleton1<UIGameManager>.Instance.scene.num >= 1)
        {
            Singleton1<ItemPack>.Instance.PutIn(GetComponent<Prop>());
            gameObject.SetActive(false);
            // The flag is restored at once, because picking the gem up does not end the level.
            Singleton1<UIGameManager>.Instance.isGameStart = true;
        }
        else
        {

            GetObj("Fish").transform.DOMove(GetObj("FishEnd").transform.position, 1f).OnComplete(() => {
                CloseObj("Fish1");
                OpenObj("FishYao");
                StartDelety(.5f, () => {
                    
                    CloseObj("RedBaoShi");
                    CloseObj("FishYao");
                    OpenObj("Fish1");

                    // Play resumes only after the fish has moved and swapped sprites, so taps
                    // during the 1.5 s animation are ignored.
                    Singleton1<UIGameManager>.Instance.isGameStart = true;
                    Singleton1<UIGameManager>.Instance.scene.num++;

                });

            });


        }

    }

    public override void PlayAction()
    {
        base.PlayAction();
        //蓝色石头
        ConstainIdOnce(133, () =>
        {

            // The same handler serves both areas, and only an object named exactly "Area1" fills
            // slot 1.
            if (gameObject.name.Equals("Area1"))
            {
                OpenObj("BaoShiBlue1");
            }
            else
            {
                OpenObj("BaoShiBlue2");
            }

            // With only one gem placed, neither branch of CheckBaoShi matches and play continues
            // unchanged.
            CheckBaoShi();

        });
        //红色石头
        ConstainIdOnce(134, () =>
        {
            if (gameObject.name.Equals("Area1"))
            {
                OpenObj("BaoShiRed1");
            }
            else
            {
                OpenObj("BaoShiRed2");
            }
            CheckBaoShi();

        });

    }


    public void CheckBaoShi()
    {
        // Both gems must be visible at the same time. This combination leads to completion.
        if (GetObj("BaoShiBlue1").activeSelf && GetObj("BaoShiRed2").activeSelf)
        {
            Singleton1<UIGameManager>.Instance.isGameStart = false;

            // Closes ShiBanPanel's image before the door sequence starts.
            CloseImage(GetObj("ShiBanPanel"));

            StartDelety(.5f, () => {
                CloseObj("ShiBan");
                OpenObj("ShiBanGuang");

                FadeClose("Door", () => {
                    StartDelety(1f, () => {
                        CloseObj("XiaoZi");
                        CloseObj("XiaoZong");
                        OpenObj("XiaoZi2");
                        OpenObj("XiaoZong");
                        StartDelety(1f, () => {
                            CloseObj("XiaoZi2");
                            CloseObj("XiaoFenPao");
                            OpenObj("XiaoZi3");
                            GameCompelete("水中");
                        });

                    });
                });
            });

        }
        else if (GetObj("BaoShiBlue2").activeSelf && GetObj("BaoShiRed1").activeSelf)
        {
            Singleton1<UIGameManager>.Instance.isGameStart = false;
            CloseImage(GetObj("ShiBanPanel"));

            CloseObj("XiaoFenPao");
            OpenObj("XiaoFenBeiYa");

            // Shakes the scene for 1 s with strength (10, 10, 0) and vibrato 10, and the Animator
            // on XiaoFenBeiYa is enabled only after the shake completes.
            Singleton1<UIGameManager>.Instance.scene.transform.DOShakePosition(1, new Vector3(10, 10, 0), 10).OnComplete(() => {
                GetObj("XiaoFenBeiYa").GetComponent<Animator>().enabled = true;
                StartDelety(1, () => {
                    CloseObj("XiaoZong");
                    OpenObj("XiaoZongGanGa");
                    CloseObj("XiaoZi");
                    OpenObj("XiaoZiGanGa");
                    // GameOver follows 1 s after the shake ends.
                    GameOver("解谜错误");
                });
            });
        }
    }







}
