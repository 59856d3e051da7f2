/*
 * Holds three handlers registered in PlayAction and one scene, ActionS4, which is guarded by the
 * shared isGameStart flag. TakeJian, registered with ConstainIdOnce, swaps XiaoZi for
 * XiaoZiTakeJian and opens Phone1 when Phone is active; LiuMang.ActionS7 later reads both.
 * TakeMaoJin and TakeIceMaoJin share the same opening and differ in ending, GameOver versus
 * GameCompelete.
 */
using UnityEngine;
using DG.Tweening;

public class XiaoZi : BaseProp
{
    public void ActionS4()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        GetObj("XiaoFenZhan").transform.DOMove(GetObj("XiaoFenZhanEnd").transform.position, 1f).OnComplete(() =>
        {
            CloseObj("XiaoFenZhan");
            OpenObj("XiaoFenSmile");
            StartDelety(0.5f, () =>
            {
                OpenObj("Wen");
                GetObj("XiaoFenSmile").transform.DOMove(GetObj("XiaoFenZhanJing").transform.position, 1f).OnComplete(() =>
                {
                    CloseObj("XiaoZongZhan");
      
                    CloseObj("XiaoFenSmile");
                    OpenObj("XiaoFenZhanJing");
                    // GameCompelete runs in FadeOpen's callback. The CloseImage and XiaoZiZhanTeng
                    // lines below run right after FadeOpen is called, without waiting for it.
                    FadeOpen("XiaoZongDang", () =>
                    {
                        GameCompelete("");
                    }, 0.5f);

                    CloseImage(this.gameObject);
                    OpenObj("XiaoZiZhanTeng");
                });
            });

        });
    }

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(112, TakeJian);
        ConstainIdOver(119, TakeMaoJin);
        ConstainIdOver(120, TakeIceMaoJin);
    }

    public void TakeJian()
    {

        if (GetObj("Phone").activeSelf)
        {
            OpenObj("Phone1");
        }
        OpenObj("XiaoZiTakeJian");
        CloseObj("XiaoZi");
    }

    public void TakeMaoJin()
    {
        CloseObj("XiaoFen");
        OpenObj("XiaoFenMaoJi");
        StartDelety(1f, () =>
        {
            CloseObj("XiaoFenMaoJi");
            OpenObj("XiaoFenZhan");
            OpenObj("MaoJinChange");
            StartDelety(0.5f, () =>
            {
               
                // The Animator on MaoJinChange is switched on by enabling it; GameOver follows
                // after one further StartDelety(2f) step.
                GetObj("MaoJinChange").GetComponent<Animator>().enabled = true;
                StartDelety(2f, () =>
                {
                    CloseObj("XiaoFenZhan");
                     OpenObj("XiaoFenJing");
                    GameOver("降温失败");
                });
            });
        });
    }

    public void TakeIceMaoJin()
    {
        CloseObj("XiaoFen");
        OpenObj("XiaoFenMaoJi");
        StartDelety(1f, () =>
        {
            CloseObj("XiaoFenMaoJi");
            OpenObj("XiaoFenZhan");
            StartDelety(1f, () =>
            {
                GetComponent<UnityEngine.UI.Image>().enabled = false;
                OpenObj("XiaoZiHao");
                    CloseObj("XiaoFenZhan");
                    OpenObj("XiaoFenZhanHappy");
                GameCompelete("降温");
            });
        });
        // Runs as soon as TakeIceMaoJin is called, before either delayed step, since it sits
        // outside the callbacks.
        OpenObj("IceMoJin");
   
    }
}
