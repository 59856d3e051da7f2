/*
 * Drives the HeBo character and the fruit it offers. Reaching id 109 or 130 replaces this object
 * with HeBo and plays its Show trigger. A fruit click branches on this object's name: YinApple,
 * JinApple and JinJu end the round in a scripted sequence, while any other fruit hides itself and
 * plays Hide. Input is gated by UIGameManager's isGameStart, which the ending branches clear.
 */
using UnityEngine;

public class HeBo : BaseProp
{
    public void ShowHeBo()
    {
        GetObj("HeBo").GetComponent<Animator>().SetTrigger("Show");
    }

    public void HideHeBo()
    {
        GetObj("HeBo").GetComponent<Animator>().SetTrigger("Hide");
    }

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(109, () =>
        {
            gameObject.SetActive(false);
            OpenObj("HeBo");
            ShowHeBo();
        });
        ConstainIdOnce(130, () =>
        {
            gameObject.SetActive(false);
            OpenObj("HeBo");
            ShowHeBo();
        });
    }

    public void ClickApple()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if (gameObject.name.Equals("YinApple") || gameObject.name.Equals("JinApple") )
        {
            // Clearing isGameStart first makes every click handler that checks it return early
            // while the sequence runs.
            UIGameManager.Instance.isGameStart = false;
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            GetObj("HeBo").GetComponent<Animator>().enabled = false;
            CloseImage(GetObj("HeBo"));
            OpenObj("HeBoFire");
            // Both inner delays are scheduled when this 1 s one fires, so Water opens at 1 s, the
            // Jing figures replace the others at 1.5 s, and everything closes with GameOver at 3
            // s.
            StartDelety(1, () =>
            {
                OpenObj("Water");
                StartDelety(0.5f, () =>
                {
                    CloseObj("XiaoFen");
                    CloseObj("XiaoZong");
                    CloseObj("XiaoZi");
                    OpenObj("XiaoZiJiing");
                    OpenObj("XiaoFenJing");
                    OpenObj("XiaoZongJing");
                });
				StartDelety(2, () =>
				{
					CloseObj("Water");
					CloseObj("XiaoZiJiing");
					CloseObj("XiaoFenJing");
					CloseObj("XiaoZongJing");
                    CloseObj("HeBoFire");
                    GameOver("水漫金山");
                });
            });
        }
        else
        {
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            HideHeBo();
            // A plain apple goes into the item pack as this object's Prop, and the game keeps
            // running.
            ItemPack.Instance.PutIn(GetComponent<Prop>());
        }
    }

    public void ClickJu()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if (gameObject.name.Equals("JinJu") || gameObject.name.Equals("JinJu") )
        {
            UIGameManager.Instance.isGameStart = false;
            GetObj("HeBo").GetComponent<Animator>().enabled = false;
            CloseImage(GetObj("HeBo"));
            OpenObj("HeBoFire");
            StartDelety(1, () =>
            {
                OpenObj("Water");
                StartDelety(2, () =>
				{
					CloseObj("XiiaoZi");
					CloseObj("XiaoFen");
					CloseObj("NanEr");
					CloseObj("XiaoZong");
                    CloseObj("LaoTou");
                    gameObject.SetActive(false);
                    GameCompelete("");
				});
            });
        }
        else
        {
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            HideHeBo();
            // Any other Ju leaves the game running and shows AllJu 1 s after the click.
            StartDelety(1, () =>
            {
                OpenObj("AllJu");
            });
        }
    }

}
