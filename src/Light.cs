/*
 * Lamp prop used in two areas: the object named LArea lights LFire, and any other name lights
 * RFire. Each first lighting raises the scene's shared num counter. Once num reaches 2, the
 * tutorial hints stop, input is blocked and a timed transition plays that completes the level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Light : BaseProp
{
    public override void PlayAction()
    {
      
        base.PlayAction();
        ConstainIdRepeat(103, ShowFire);
    }
    void ShowFire()
    {
        // A lamp already lit counts once.
        if (GetObj(this.gameObject.name.Equals("LArea") ? "LFire" : "RFire").activeSelf)
        {
            return;
        }
        // Starting from 0, lighting both lamps takes num to 2, and the second lighting triggers
        // the ending; tapping a lamp that is already lit returns before this line.
        Singleton1<UIGameManager>.Instance.scene.num++;
        if (this.gameObject.name.Equals("LArea"))
        {
            OpenObj("LFire");
        }
        else
        {
            OpenObj("RFire");
        }
        if (Singleton1<UIGameManager>.Instance.scene.num >=2)
        {
            if (Singleton<Tutorial>.Instance!=null)
            {
                Singleton<Tutorial>.Instance.StopMove();
                Singleton<Tutorial>.Instance.HideStep();
            }
            TakeAway();
            Singleton1<UIGameManager>.Instance.isGameStart = false;
            OpenObj("DoorOpen");
            FadeOpen("Xuan", null, 1);
            if (Singleton1<SoundManager>.Instance!=null)
            {
                Singleton1<SoundManager>.Instance.PlayEffect(SoundType.ChuanSong);
            }
            // After one second the two characters swap to alternate objects. Their Animators start
            // 0.5 and 0.7 seconds later, and the level completes together with the second one.
            StartDelety(1, () =>
            {
                CloseObj("XiaoFenZhan");
                CloseObj("XiaoZi");
                OpenObj("XiaoFenJing");
                OpenObj("XiaoZiJiing");
                StartDelety(0.5f, () =>
                {
                    if (Singleton1<SoundManager>.Instance != null)
                    {
                        Singleton1<SoundManager>.Instance.PlayEffect(SoundType.BeiXi);
                    }
                    GetObj("XiaoFenJing").GetComponent<Animator>().enabled = true;
                    StartDelety(0.2f, () =>
                    {
                        GetObj("XiaoZiJiing").GetComponent<Animator>().enabled = true;
                        GameCompelete("穿越");
                        // The tutorial-done flag is saved only when a Tutorial instance exists.
                        if (Singleton<Tutorial>.Instance != null)
                        {
                            PlayerPrefs.SetInt("QBTutorial", 1);
                        }
                    });
                });
              
            });
        }
    }
}
