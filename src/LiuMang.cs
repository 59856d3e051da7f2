/*
 * Plays scripted scenes when its registered id handlers or its public Action methods are called.
 * Each scene is built from nested StartDelety callbacks and DOTween OnComplete chains that close
 * some named objects and open others, and ends in GameOver or GameCompelete. PlayAction registers
 * handlers against numeric ids through ConstainIdOver and ConstainIdRepeat. ActionS7, ActionS13,
 * ActionS17 and ActionS18 first check and clear the shared UIGameManager.isGameStart flag, so a
 * second call mid-scene returns. Several scenes branch on activeSelf of objects opened elsewhere,
 * such as XiaoZiTakeJian and Phone1 from XiaoZi.TakeJian, so what ran earlier decides which ending
 * plays.
 */
using UnityEngine;
using DG.Tweening;

public class LiuMang : BaseProp
{
    /// <summary>
    /// Calls the base first, then registers one handler per id. Ids 113, 123 and 130 use
    /// ConstainIdRepeat and the other four use ConstainIdOver. The three Repeat handlers act only
    /// when currentLevel is 13.
    /// </summary>
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(107, TakeMuBan);
        ConstainIdRepeat(113, TakePhone);
        ConstainIdRepeat(123, TakeBiao);
        ConstainIdRepeat(130, TakeJu);
        ConstainIdOver(135, TakeCuJu);
        ConstainIdOver(136, TakeShuZhi);
        ConstainIdOver(138, ShowBangBangTang);
    }

    /// <summary>
    /// Picks a scene by this GameObject's name: Npc, LNpc or RNpc. Any other name does nothing, and
    /// isGameStart is not touched here. MiaoZhun opens LNpc or RNpc in place of Npc, so which
    /// object is live depends on which MiaoZhun branch ran.
    /// </summary>
    public void TakeMuBan()
    {
        if (name.Equals("Npc"))
        {
            ShowNpc();
        }
        else if (name.Equals("LNpc"))
        {
            ShowLNpc();
        }
        else if (name.Equals("RNpc"))
        {
            ShowRNpc();
        }
    }

    /// <summary>
    /// Scene for Npc: XiaoZiZhuan2 replaces XiaoZi and Wen1 opens after the StartDelety(0.2f) step.
    /// After a further 0.5 step, NpcCut2 and XiaoZiDown are shown and GameOver is called.
    /// </summary>
    public void ShowNpc()
    {
        CloseObj("XiaoZi");
        OpenObj("XiaoZiZhuan2");
        StartDelety(0.2f, () =>
        {
            OpenObj("Wen1");
            StartDelety(0.5f, () =>
            {
                // Disables this object's Animator, whereas ShowRNpc disables its Image instead.
                GetComponent<Animator>().enabled = false;
                OpenObj("NpcCut2");
                CloseObj("XiaoZiZhuan2");
                OpenObj("XiaoZiDown");
                GameOver("激怒");
            });
        });
    }

    /// <summary>
    /// Starts by closing XiaoZiDuo2, the pose MiaoZhun leaves open after the Stone throw, rather
    /// than XiaoZi.
    /// </summary>
    public void ShowRNpc()
    {
        CloseObj("XiaoZiDuo2");
        OpenObj("XiaoZiZhuan2");
        StartDelety(0.2f, () =>
        {
            OpenObj("Wen2");
            StartDelety(0.5f, () =>
            {
                GetComponent<UnityEngine.UI.Image>().enabled = false;
                OpenObj("NpcCut2");
                CloseObj("XiaoZiZhuan2");
                OpenObj("XiaoZiDown");
                GameOver("");
            });
        });
    }

    /// <summary>
    /// The only TakeMuBan branch that ends in GameCompelete. Four nested StartDelety steps (0.5,
    /// 0.3, 1, 1.5) run before it.
    /// </summary>
    public void ShowLNpc()
    {
        CloseObj("XiaoZiDuo2");
        OpenObj("XiaoZiZhuan1");
        StartDelety(0.5f, () =>
        {
            CloseObj("XiaoZiZhuan1");
            OpenObj("XiaoZiHui");
            OpenObj("DaJi");
            StartDelety(0.3f, () =>
            {
                CloseObj("DaJi");
                GetComponent<UnityEngine.UI.Image>().enabled = false;
                OpenObj("NpcDown");
                StartDelety(1f, () =>
                {
                    CloseObj("XiaoZong");
                    OpenObj("XiaoZongReng");
                    OpenObj("RengZhuan");
                    StartDelety(1.5f, () =>
                    {
                        CloseObj("XiaoZiHui");
                        CloseObj("RengZhuan");
                        OpenObj("XiaoZiDown");
                        GameCompelete("失忆");
                    });
                });
            });
        });
    }

    /// <summary>
    /// After the flag guard, Black is opened. One StartDelety step later it is closed again while
    /// NanEr is swapped for NanErDown.
    /// </summary>
    public void ActionS13()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        OpenObj("Black");
        StartDelety(1f, () =>
        {
            CloseObj("Black");
            CloseObj("NanEr");
            OpenObj("NanErDown");
            GameOver("年龄压制");
        });
    }

    /// <summary>
    /// Chooses one of four endings from two activeSelf checks read at call time: XiaoZiTakeJian
    /// (opened by XiaoZi.TakeJian) and XiaoFenTakeXiangJi. Only the case where both are active
    /// reaches GameCompelete; the other three call GameOver.
    /// </summary>
    public void ActionS7()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        print(321);
        if (GetObj("XiaoZiTakeJian").activeSelf)
        {
            if (GetObj("XiaoFenTakeXiangJi").activeSelf)
            {
                OpenObj("Shan");
                // Phone1 is opened by XiaoZi.TakeJian only if Phone was active at that time; when
                // it is open, Phone2 is added here.
                if (GetObj("Phone1").activeSelf)
                {
                    OpenObj("Phone2");
                }
                CloseObj("XiaoZiTakeJian");
                OpenObj("XiaoZiJuJian");
                GetComponent<UnityEngine.UI.Image>().enabled = false;
                OpenObj("LiuMangDang");
                StartDelety(0.5f, () =>
                {
                    CloseObj("Shan");
                    CloseObj("LiuMangDang");
                    OpenObj("LiuMangJing");
                    StartDelety(1f, () =>
                    {
                        CloseObj("XiaoZiJuJian");
                        OpenObj("XiaoZiTakeJian");

                        StartDelety(0.5f, () =>
                        {
                            CloseObj("LiuMangJing");

                            OpenObj("Hei");
                            // Each PlayEffect call in this class is wrapped in a null check on the
                            // SoundManager instance. When it is null, the scene goes on without
                            // the sound.
                            if(Singleton<SoundManager>.Instance!=null)
                            {
                                Singleton<SoundManager>.Instance.PlayEffect(SoundType.HeiYing);
                            }
                            // DOTween moves Hei to HeiEnd over 0.5, and the rest of this ending
                            // runs only from its OnComplete.
                            GetObj("Hei").transform.DOMove(GetObj("HeiEnd").transform.position, 0.5f).OnComplete(()=>
                            {
                                CloseObj("Hei");
                                StartDelety(0.5f, () =>
                                {
                                    OpenObj("Black");
                                    CloseObj("XiaoFenTakeXiangJi");
                                    CloseObj("XiaoZiTakeJian");
                                    CloseObj("XiaoZong");
                                    CloseObj("NanEr");

                                    // The window and door swaps and GameCompelete run only inside
                                    // FadeClose's callback. The characters were closed while Black
                                    // was open, so they are already gone when it closes.
                                    FadeClose("Black", () =>
                                    {
                                        StartDelety(1f, () =>
                                        {
                                            CloseObj("Windos");
                                            OpenObj("WindosOpen");
                                            StartDelety(1f, () =>
                                            {
                                                CloseObj("Door");
                                                OpenObj("DoorOpen");
                                                OpenObj("LaoTou");
                                                GameCompelete("闪光弹");

                                            });
                                        });
                                    });

                                });
                            });
                    
                        });
                    });
                });
            }
            else
            {
                CloseObj("XiaoZiTakeJian");
                OpenObj("XiaoZiJuJian");
                // pos is captured before the tween so that LiuMang can be moved back from
                // LiuMangEnd to where it started; the lambda closes over this local.
                var pos = GetObj("LiuMang").transform.position;
                 GetObj("LiuMang").transform.DOMove(GetObj("LiuMangEnd").transform.position, 0.5f).OnComplete(()=>
                {
                    CloseObj("XiaoZiJuJian");
                    OpenObj("XiaoZiTakeJian");
                    GetObj("LiuMang").transform.DOMove(pos, 0.5f).OnComplete(()=>
                    {
                        StartDelety(0.5f,()=>
                        {
                            GetComponent<UnityEngine.UI.Image>().enabled = false;
                            CloseObj("XiaoZiTakeJian");
                            OpenObj("XiaoZiDown");
                            OpenObj("LiuMangCut");
                            CloseObj("XiaoFen");
                            OpenObj("XiaoFenGanGa");
                            CloseObj("XiaoZong");
                            OpenObj("XiaoZongGanGa");
                            GameOver("");
                        });

                    });

                });
               
            }
        }
        else
        {

            // Without XiaoZiTakeJian, both remaining paths end in GameOver. XiaoFenTakeXiangJi
            // only adds the Shan step and a 0.5 StartDelety before it.
            if (GetObj("XiaoFenTakeXiangJi").activeSelf)
            {
                OpenObj("Shan");
               
                GetComponent<UnityEngine.UI.Image>().enabled = false;
                OpenObj("LiuMangDang");
                StartDelety(0.5f, () =>
                {
                    CloseObj("Shan");
                    CloseObj("XiaoZi");
                    OpenObj("XiaoZiQuan");
                    CloseObj("LiuMangDang");
                    OpenObj("LiuMangDangQuan");
                    CloseObj("XiaoFenTakeXiangJi");
                    OpenObj("XiaoFenGanGa");
                    CloseObj("XiaoZong");
                    OpenObj("XiaoZongGanGa");
                    GameOver("装备差距");
                });
            }
            else
            {
                // No delay on this path: all swaps and GameOver happen in the same call.
                CloseObj("XiaoZi");
                OpenObj("XiaoZiQuan");
                GetComponent<UnityEngine.UI.Image>().enabled = false;
                OpenObj("LiuMangDangQuan");
                CloseObj("XiaoFen");
                OpenObj("XiaoFenGanGa");
                CloseObj("XiaoZong");
                OpenObj("XiaoZongGanGa");
                GameOver("战斗力不足");
            }

        }
    }
    /// <summary>
    /// After the flag guard come two StartDelety(1f) steps. First the Image is disabled and
    /// LiuMangAngry is shown; then both angry objects give way to XiaoFenDown and LiuMangHui.
    /// TakeCuJu and TakeShuZhi end the same way.
    /// </summary>
    public void ActionS17()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoFen");
        OpenObj("XiaoFenAngry");
        StartDelety(1f, () =>
        {
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            OpenObj("LiuMangAngry");
            StartDelety(1f, () =>
            {
                CloseObj("LiuMangAngry");
                CloseObj("XiaoFenAngry");
                OpenObj("XiaoFenDown");
                OpenObj("LiuMangHui");
                GameOver("对牛弹琴");
            });
        });
    }

    /// <summary>
    /// Acts only when UIGameManager.currentLevel is 13; on any other level this handler returns
    /// without effect. It does not check isGameStart first, but clears it after TakeAway.
    /// </summary>
    private void TakePhone()
    {
        if(Singleton<UIGameManager>.Instance.currentLevel==13)
        {
            TakeAway();

            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("XiaoFen");
            OpenObj("XiaoFenTakePhone");
            // Everything from here runs in FadeOpen's callback. Both LiuMang images are hidden and
            // the Mo objects opened, then Shan is closed with FadeClose, which is given no
            // callback.
            FadeOpen("Shan", ()=>
            {
                GetObj("LiuMang2").GetComponent<UnityEngine.UI.Image>().enabled=false;
                GetObj("LiuMang").GetComponent<UnityEngine.UI.Image>().enabled = false;
                OpenObj("LiuMangMo2");
                OpenObj("LiuMangMo");
                FadeClose("Shan");
                StartDelety(1f, () =>
                {
                    CloseObj("XiaoFenTakePhone");
                    OpenObj("XiaoFenGanGa");
                    CloseObj("XiaoZi");
                    OpenObj("XiaoZiGanGa");
                    StartDelety(0.5f, () =>
                    {
                        OpenObj("Black");
                        StartDelety(1f, () =>
                        {
                            CloseObj("Black");
                            CloseObj("NanEr");
                            if(Singleton<SoundManager>.Instance!=null)
                            {
                                Singleton<SoundManager>.Instance.PlayEffect(SoundType.DaoDi);
                            }
                            OpenObj("NanErDown");
                            GameOver("再一再二");
                        });
                    });
                });
            },0.5f);
               
        }
    }

    /// <summary>
    /// Uses the same level-13 gate and TakeAway-then-flag order as TakePhone. It hides LiuMangNo
    /// with CloseImage rather than through GetComponent as other scenes do.
    /// </summary>
    private void TakeBiao()
    {
        if (Singleton<UIGameManager>.Instance.currentLevel == 13)
        {
            TakeAway();

            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("XiaoFen");
            OpenObj("XiaoFenReng");
            CloseImage(GetObj("LiuMangNo"));
            OpenObj("LiuMangDuoBiao");
            StartDelety(2f, () =>
            {
                CloseObj("XiaoFenReng");
                OpenObj("XiaoFenJing");
                StartDelety(0.5f, () =>
                {
                    OpenObj("Black");
                    StartDelety(1f, () =>
                    {
                        CloseObj("Black");
                        CloseObj("NanEr");
                        if(Singleton<SoundManager>.Instance!=null)
                        {  
                        Singleton<SoundManager>.Instance.PlayEffect(SoundType.DaoDi);
                        }
                       
                        OpenObj("NanErDown");
                        GameOver("不是偷袭的偷袭");
                    });
                });
            });

        }
    }

    /// <summary>
    /// The only level-13 handler that reaches GameCompelete. The two sounds play one 0.5 step
    /// apart, with ZiDan opened between them.
    /// </summary>
    private void TakeJu()
    {
        if (Singleton<UIGameManager>.Instance.currentLevel == 13)
        {
            TakeAway();

            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("XiaoFen");
            OpenObj("XiaoFenJu");
            StartDelety(0.5f, () =>
            {
                 if(Singleton<SoundManager>.Instance!=null)
                 {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.KaiQiang);
                 }
                
                OpenObj("ZiDan");
                StartDelety(0.5f, () =>
                {
                      if(Singleton<SoundManager>.Instance!=null)
                      {
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.HeiYing);
                      }
                    CloseImage(GetObj("LiuMangNo"));
                    OpenObj("LiuMangPao");
                    GameCompelete("现代科技的奇迹");

                });

            });
        }
    }

    /// <summary>
    /// Has no currentLevel or isGameStart check and leaves the flag as it is.
    /// CloseImage(this.gameObject) hides this object's image before LiuMangAngry is shown.
    /// </summary>
    private void TakeCuJu()
    {
        CloseObj("XiaoFen");
        OpenObj("XiaoFenReng");
        OpenObj("Qiu");
        StartDelety(0.7f, () =>
        {
            CloseImage(this.gameObject);
            OpenObj("LiuMangAngry");
            StartDelety(1f, () =>
            {
                CloseObj("LiuMangAngry");
                CloseObj("XiaoFenReng");
                OpenObj("XiaoFenDown");
                OpenObj("LiuMangHui");
                GameOver("国足");

            });
        });
    }

    /// <summary>
    /// Same steps and timing as TakeCuJu with ShuZhi in place of Qiu, but the Image is disabled
    /// through GetComponent and GameOver gets an empty string. ShuZhi opened here is the first
    /// object ActionS18 tests.
    /// </summary>
    private void TakeShuZhi()
    {
        CloseObj("XiaoFen");
        OpenObj("XiaoFenReng");
        OpenObj("ShuZhi");
        StartDelety(0.7f, () =>
        {
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            OpenObj("LiuMangAngry");
            StartDelety(1f, () =>
            {
                CloseObj("LiuMangAngry");
                CloseObj("XiaoFenReng");
                OpenObj("XiaoFenDown");
                OpenObj("LiuMangHui");
                GameOver("");

            });
        });
    }

    /// <summary>
    /// Long chain with no flag or level check. After XiaoNanPao reaches XiaoNanPaoEnd, XiaoZIHong
    /// and LiuMang2 each show for one step before Hei is tweened.
    /// </summary>
    private void ShowBangBangTang()
    {
        CloseObj("XiaoFen");
        OpenObj("XiaoFenDI");
        StartDelety(1f, () =>
        {
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            CloseObj("XiaoFenDI");
            OpenObj("XiaoFen");
            OpenObj("LiuMangTian");
            StartDelety(0.5f, () =>
             {
                 CloseObj("XiaoNanHai");
                 OpenObj("XiaoNanPao");
                 GetObj("XiaoNanPao").transform.DOMove(GetObj("XiaoNanPaoEnd").transform.position, 1f).OnComplete(()=>
                {
                    CloseObj("XiaoNanPao");
                    CloseObj("XiaoZI");
                     OpenObj("XiaoZIHong");
                     StartDelety(1f, () =>
                     {
                         OpenObj("LiuMang2");
                         StartDelety(1f, () =>
                         {
                             CloseObj("XiaoZIHong");
                             CloseObj("LiuMang2");
                             OpenObj("Hei");
                             // GameCompelete waits for the 1-unit Hei tween. The StartDelety below
                             // is started in the same step, so the XiaoZong2 and XiaoFen2 swap
                             // happens while Hei is still moving.
                             GetObj("Hei").transform.DOMove(GetObj("HeiEnd").transform.position, 1f).OnComplete(()=>
                            {
                                CloseObj("Hei");
                                GameCompelete("棒棒糖");
                            });
                             StartDelety(0.2f, () =>
                             {
                                 CloseObj("XiaoFen");
                                 CloseObj("XiaoZong");
                                 OpenObj("XiaoZong2");
                                 OpenObj("XiaoFen2");
                             });
                         });
                     });
                });
                

             });
        });
    }

    /// <summary>
    /// Two guards: isGameStart, then Mask. An active Mask returns before the flag is cleared, so a
    /// later call can still run. Branches are tested in the order ShuZhi, XiaoFenBang,
    /// XiaoZongBang, with the fallback taken when none is active. Only XiaoFenBang leads to
    /// GameCompelete.
    /// </summary>
    public void ActionS18()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if(GetObj("Mask").activeSelf)
        {
            return;
        }
         Singleton<UIGameManager>.Instance.isGameStart = false;
        // ShuZhi wins even if XiaoFenBang or XiaoZongBang is also active, because it is tested
        // first.
        if (GetObj("ShuZhi").activeSelf)
        {
            CloseObj("XiaoFen");
            CloseObj("XiaoFenJu");
            CloseObj("XiaoFenBang");
            OpenObj("XiaoFen2");
            OpenObj("Tan");
            StartDelety(1f, () =>
            {
                CloseImage(this.gameObject);
                OpenObj("LiuMang2");
                StartDelety(0.5f, () =>
                {
                    CloseObj("LiuMang2");
                    OpenObj("LiuMangHui");
                    CloseObj("XiaoFen2");
                    OpenObj("XiaoFenDown");
                    GameOver("声响");
                });
            });
        }
        else if (GetObj("XiaoFenBang").activeSelf)
        {
            // XiaoFenBang2 is swapped out for XiaoFenHui and back before the Hei tween, whose
            // OnComplete calls GameCompelete with an empty string.
            CloseObj("XiaoFenBang");
            OpenObj("XiaoFenBang2");
            StartDelety(1f, () =>
            {
                CloseObj("XiaoFenBang2");
                OpenObj("XiaoFenHui");
                StartDelety(0.5f, () =>
                 {
                    CloseImage(this.gameObject);
                     CloseObj("XiaoFenHui");
                     OpenObj("XiaoFenBang2");
                     OpenObj("Hei");
                     if(Singleton<SoundManager>.Instance!=null)
                     {
                     Singleton<SoundManager>.Instance.PlayEffect(SoundType.HeiYing);
                     }
                      
                     GetObj("Hei").transform.DOMove(GetObj("HeiEnd").transform.position, 1f).OnComplete(() =>
                     {
                         CloseObj("Hei");
                         GameCompelete("");
                     });
                 });

            });
        }
        else if (GetObj("XiaoZongBang").activeSelf)
        {
            // Follows the same swap-and-return pattern with XiaoZongBangHui, but ends with
            // LiuMangAngry and GameOver. XiaoFen and XiaoFenJu are closed only in the last step.
            CloseObj("XiaoZongBang");
            OpenObj("XiaoZongBang2");
            StartDelety(1f, () =>
            {
                CloseObj("XiaoZongBang2");
                OpenObj("XiaoZongBangHui");
                StartDelety(1f, () =>
                {
                    CloseObj("XiaoZongBangHui");
                    OpenObj("XiaoZongBang2");
                    CloseImage(this.gameObject);
                    OpenObj("LiuMangAngry");
                    StartDelety(1f, () =>
                    {
                        CloseObj("LiuMangAngry");
                        OpenObj("LiuMangHui");
                        CloseObj("XiaoZongBang2");
                        OpenObj("XiaoZongDown");
                        CloseObj("XiaoFen");
                        CloseObj("XiaoFenJu");
                        OpenObj("XiaoFenDown");
                        GameOver("无力");
                    });
                });
            });
        }
        else
        {
  
        // Fallback when none of the three objects is active. It adds an extra 1-unit step before
        // Tan and swaps XiaoZongJu for XiaoZongDown2.
        CloseObj("XiaoFen");
		CloseObj("XiaoFenJu");
        OpenObj("XiaoFen2");
        StartDelety(1f, () =>
        {
            OpenObj("Tan");
            StartDelety(1f, () =>
            {
                CloseImage(this.gameObject);
                OpenObj("LiuMang2");
                StartDelety(1f, () =>
                {
                    CloseObj("LiuMang2");
                    OpenObj("LiuMangHui");
                    StartDelety(0.5f, () =>
                    {
                        CloseObj("XiaoZongJu");
                        OpenObj("XiaoZongDown2");
                        CloseObj("XiaoFen2");
                        OpenObj("XiaoFenDown");
                        GameOver("没有武器");
                    });
                });
            });

        });
        }
    }
}
