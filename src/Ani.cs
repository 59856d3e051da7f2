/*
 * Plays a timed opening cutscene as soon as the object starts. It switches named scene objects on
 * and off through nested delays and one tween. Until that tween finishes it holds the shared
 * isGameStart flag false, so the other props' tap handlers return early in the meantime.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class Ani : BaseProp
{

    protected override void Start()
    {
        base.Start();
        Anim();
    }
    public void Anim()
    {
        Singleton1<UIGameManager>.Instance.isGameStart = false;
        StartDelety(1, () =>
        {
            OpenObj("XiaoZi");
            OpenObj("XiaoFen");
            OpenObj("XiaoZong");
            StartDelety(1, () =>
            {
                CloseObj("LaoTou");
                OpenObj("LaoTou2");
                OpenObj("Hei2");
                StartDelety(0.5f, () =>
                {
                    CloseObj("LaoTou2");
                    OpenObj("LaoTou");
                });
                // Hei2 moves to Hei3's position over one second, and the half-second delays
                // started with it run during the move, so the NanEr swap happens midway.
                GetObj("Hei2").transform.DOMove(GetObj("Hei3").transform.position, 1).OnComplete(() =>
                        {
                            CloseObj("Hei2");
                            CloseObj("NanEr2");
                            OpenObj("NanEeDown");
                            OpenObj("Jian");
                            // Input reopens only here, after the move completes.
                            Singleton1<UIGameManager>.Instance.isGameStart = true;
                        });
                StartDelety(0.5f, () =>
                {
                    CloseObj("NanEr");
                    OpenObj("NanEr2");
                });
            });
        });
    }
}
