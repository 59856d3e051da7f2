/*
 * Groups the NPC's click and item reactions. Id 104, via ConstainIdOver, leads to GameCompelete;
 * id 153 once plays a reveal that leaves ShenMiKanYue and YIn3 open; ActionS2, ActionS3 and
 * ActionS4 each freeze input and end in a different game over. ActionS6 does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Npc : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();

        ConstainIdOver(104, TakeXiangLian);
        ConstainIdOnce(153, TakeJiu);
    }

    public void TakeXiangLian()
    {
        CloseObj("XiaoFenZhan");
        // The NPC image is hidden only after the fade callback and a further StartDelety step, so
        // the swap to NpcZhao waits for XiaoFenZhan2 to appear.
        FadeOpen(GetObj("XiaoFenZhan2"), () => {
            StartDelety(0.5f, () => {
                GetComponent<Image>().enabled = false;
                OpenObj("NpcZhao");

                StartDelety(1, () => {
                    CloseObj("NpcZhao");
                    OpenObj("NpcTake");

                    OpenObj("XiaoFenSmile");

                    GameCompelete("古装");
                });
            });
        }, 0.5f);
    }

    public void TakeJiu()
    {
        // The NPC image is hidden, shown again one step later, then hidden for good when
        // ShenMiKanYue and YIn3 appear.
        GetComponent<Image>().enabled = false;

        OpenObj("ShenMiHe");

        StartDelety(1, () => {
            CloseObj("ShenMiHe");

            GetComponent<Image>().enabled = true;
            StartDelety(1, () => {
                GetComponent<Image>().enabled = false;
                OpenObj("ShenMiKanYue");
                OpenObj("YIn3");
            });
        });
    }

    public void ActionS2()
    {

        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        Singleton1<UIGameManager>.Instance.isGameStart = false;

        CloseObj("XiaoFenZhan");
        FadeOpen(GetObj("XiaoFenZhan2"), () => {
            StartDelety(0.5f, () => {
                GetComponent<Image>().enabled = false;
                OpenObj("NpcPie");

                CloseObj("XiaoFenZhan2");
                OpenObj("XiaoFenGanGa");

                GameOver("以物换物");
            });
        }, 0.5f);
    }

    public void ActionS3()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        Singleton1<UIGameManager>.Instance.isGameStart = false;

        // Both checks run independently, so whichever pose is active gets its GanGa counterpart;
        // the rest of the method runs either way.
        if(GetObj("XiaoFenZhan").activeSelf) {
            CloseObj("XiaoFenZhan");
            OpenObj("XiaoFenZhanGanGa");
        }

        if(GetObj("XiaoFenZhanNo").activeSelf) {
            CloseObj("XiaoFenZhanNo");
            OpenObj("XiaoFenZhanNoGanGa");
        }

        GetComponent<Image>().enabled = false;

        OpenObj("NpcCry");

        GameOver("坏姐姐");
    }

    public void ActionS4()
    {
        if(! Singleton1<UIGameManager>.Instance.isGameStart) {
            return;
        }

        Singleton1<UIGameManager>.Instance.isGameStart = false;

        CloseImage(gameObject);

        OpenObj("FanNpcAngry");

        // Only the XiaoFenZhan pose is swapped here, unlike ActionS3, which also handles
        // XiaoFenZhanNo.
        StartDelety(0.5f,()=> {
            CloseObj("XiaoFenZhan");
            OpenObj("XiaoFenZhanGanGa");
            GameOver("好奇心");
        });
    }

    public void ActionS6()
    {

    }
}
