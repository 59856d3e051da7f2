/*
 * Gives XiaoFen its reactions to items, each registered in PlayAction under an id. Ids 115 and 116
 * swap this object for its XiaoFenShuZhi or XiaoFenJian variant, and 117 runs TakeMiJi, which
 * picks a failure or a win by this object's name. Ids 130 to 132 start the shot sequences but act
 * only on level 14. Ids 140 and 113 swap in a variant only on level 18.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class XiaoFen : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(115, TakeShuZhi);
        ConstainIdOnce(116, TakeMuJian);
        // TakeMiJi is registered with ConstainIdOver, unlike the Once and Repeat registrations
        // around it.
        ConstainIdOver(117, TakeMiJi);
        ConstainIdRepeat(130, TakeJu);
        ConstainIdRepeat(131, TakeYinJu);
        ConstainIdRepeat(132, TakeJinJu);
        ConstainIdRepeat(140, () =>
        {
            // On level 18 only, TakeAway runs and XiaoFenBang replaces this object.
            if (UIGameManager.Instance.currentLevel == 18)
            {
                TakeAway();
                OpenObj("XiaoFenBang");
                gameObject.SetActive(false);
            }
        });
        ConstainIdRepeat(113, () =>
        {
            if (UIGameManager.Instance.currentLevel == 18)
            {
                TakeAway();
                OpenObj("XiaoFenJu");
                // The Mask fades only when it is shown and currentPosition is 1; otherwise it is
                // left as it is.
                if (GetObj("Mask").activeSelf && UIGameManager.Instance.currentPosition == 1)
                    FadeClose(GetObj("Mask"));
                gameObject.SetActive(false);
            }
        });
    }

    public void TakeShuZhi()
    {
        OpenObj("XiaoFenShuZhi");
        gameObject.SetActive(false);
    }

    public void TakeMuJian()
    {
        OpenObj("XiaoFenJian");
        gameObject.SetActive(false);
    }

    public void TakeMiJi()
    {
        // Zhong closes first, whatever the name; if the name is neither XiaoFenShuZhi nor
        // XiaoFenJian, nothing else happens.
        CloseObj("Zhong");
        if (gameObject.name.Equals("XiaoFenShuZhi"))
        {
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            OpenObj("XiaoFenFu");
            OpenObj("Miji");
            // After this fade completes, LiuMangAngry follows in 0.5 s, Black 1 s later, and
            // GameOver 2 s after that, 3.5 s in all.
            FadeOpen(GetObj("ShuZhiTe"), () =>
            {
                GetObj("ShuZhiTe").GetComponent<Animator>().enabled = true;
                StartDelety(0.5f, () =>
                {
                   
                    CloseObj("ShuZhiTe");
                    CloseObj("LiuMang");
                    OpenObj("LiuMangAngry");
                    StartDelety(1, () =>
                    {
                        OpenObj("Black");
                        StartDelety(2, () =>
                        {
                            CloseObj("Black");
                            CloseObj("XiaoFenFu");
                            CloseObj("Miji");
                            CloseObj("XiaoZi");
                            OpenObj("XiaoZiDao");
                            OpenObj("XiaoFenDao");
                            GameOver("用错武器");
                        });
                    });
                });
            }, 0.5f);

        }
        else if (gameObject.name.Equals("XiaoFenJian"))
        {
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            OpenObj("Miji");
            OpenObj("XiaoFenFu");
            // After the fade there is a 0.5 s wait, LiuMangHei moves 1 s, the arrow flies 1 s,
            // then a 0.2 s wait, the 0.5f Black2 fade and 0.5 s more before CG1 and GameCompelete.
            FadeOpen(GetObj("JianTe"), () =>
            {
                GetObj("JianTe").GetComponent<Animator>().enabled = true;
                StartDelety(0.5f, () =>
                {
                   
                    CloseObj("XiaoFenFu");
                    // The Image is shown again while LiuMangHei and the arrow move, and hidden
                    // again when the arrow lands.
                    GetComponent<UnityEngine.UI.Image>().enabled = true;
                    CloseObj("JianTe");
                    CloseObj("LiuMang");
                    OpenObj("LiuMangHei");
                    // Each sound call checks SoundManager.Instance, so the sequence still runs
                    // when no sound manager is present.
                    if(SoundManager.Instance != null)
                    {
                        SoundManager.Instance.PlayEffect(SoundType.HeiYing);
                    }
                    GetObj("LiuMangHei").transform.DOMove(GetObj("LiuMangHeiEnd").transform.position, 1).OnComplete(() =>
                    {
                        CloseObj("LiuMangHei");
                        OpenObj("XiaoFen");
                        OpenObj("JianTou");
                        if (SoundManager.Instance != null)
                        {
                            SoundManager.Instance.PlayEffect(SoundType.JianFly);
                        }
                        GetObj("JianTou").transform.DOMove(GetObj("JianTouEnd").transform.position, 1).OnComplete(() =>
                        {
                            OpenObj("Black2");
                            CloseObj("XiaoZi");
                            CloseObj("XiaoFen");
                            GetComponent<UnityEngine.UI.Image>().enabled = false;
                            OpenObj("XiaoLanDang");
                            StartDelety(0.2f, () =>
                            {
                                FadeClose(GetObj("Black2"), () =>
                                {
                                    StartDelety(0.5f, () =>
                                    {
                                        OpenObj("CG1");
                                    	if (SoundManager.Instance != null)
                                    	{
                                        	SoundManager.Instance.PlayEffect(SoundType.JianZhong);
                                    	}
                                        GameCompelete("逃离");
                                    });
                                }, 0.5f);
                            });
                        });
                    });
                });
            }, 0.5f);
        }
    }

    /// <summary>
    /// TakeJu, TakeYinJu and TakeJinJu share one shot timeline and ending: 1 s to the shot, 1.3 s,
    /// the effect fade, then 1 s to the failure. Each hides this Image rather than closing XiaoFen,
    /// which would stop the coroutine that StartDelety runs on this object.
    /// </summary>
    public void TakeJu()
    {
        // These are repeat registrations, so on any level but 14 the call does nothing, TakeAway
        // included.
        if (UIGameManager.Instance.currentLevel == 14)
        {
            TakeAway();
            // isGameStart is cleared at once, so later clicks that check it do nothing while the
            // shot plays.
            UIGameManager.Instance.isGameStart = false;
			GetComponent<Image>().enabled = false;
            OpenObj("XiaoFenJu");
            StartDelety(1, () =>
            {
                if(SoundManager.Instance != null)
                {
                    SoundManager.Instance.PlayEffect(SoundType.KaiQiang);
                }
				OpenObj("ZiDan");
				StartDelety(1.3f, () =>
				{
					CloseObj("LaoTou");
					OpenObj("LaoTouHuiJian");
					// The effects, the 1 s wait and the failure all follow the completion of this
					// 0.2f fade.
					FadeOpen("ZiDanEffectt2", () =>
					{
						// Only TakeJu closes ZiDan here and fades both effects with 0.5f;
						// TakeYinJu and TakeJinJu leave ZiDan shown and fade only ZiDanEffectt2
						// with 0.2f.
						CloseObj("ZiDan");
						OpenObj("ZiDanEffectt");
						FadeClose("ZiDanEffectt", null, 0.5f);
                        FadeClose("ZiDanEffectt2", null, 0.5f);
						StartDelety(1, () =>
						{
							CloseObj("XiaoFenJu");
							OpenObj("XiaoFenGanGa");
							CloseObj("XiiaoZi");
							OpenObj("XiiaoZiGanGa");
                            // Phone1 appears only if Phone is shown when the failure runs.
                            if(GetObj("Phone").activeSelf)
                            {
                                OpenObj("Phone1");
                            }
							GameOver("绝对武力");
						});
					}, 0.2f);
				});
            });
        }
    }

	/// <summary>
	/// Same timeline as TakeJu, with the XiaoFenYinJu figure.
	/// </summary>
	public void TakeYinJu()
	{
		if (UIGameManager.Instance.currentLevel == 14)
		{
			TakeAway();
			UIGameManager.Instance.isGameStart = false;
			GetComponent<Image>().enabled = false;
			OpenObj("XiaoFenYinJu");
			StartDelety(1, () =>
			{
                if(SoundManager.Instance != null)
                {
                    SoundManager.Instance.PlayEffect(SoundType.KaiQiang);
                }
				OpenObj("ZiDan");
				StartDelety(1.3f, () =>
				{
					CloseObj("LaoTou");
					OpenObj("LaoTouHuiJian");
					FadeOpen("ZiDanEffectt2", () =>
					{
						OpenObj("ZiDanEffectt");
						FadeClose("ZiDanEffectt2", null, 0.2f);
						StartDelety(1, () =>
						{
							CloseObj("XiaoFenYinJu");
							OpenObj("XiaoFenGanGa");
							CloseObj("XiiaoZi");
							OpenObj("XiiaoZiGanGa");
							if (GetObj("Phone").activeSelf)
							{
								OpenObj("Phone1");
							}
							GameOver("绝对武力");
						});
					}, 0.2f);
				});
			});
		}
	}

	/// <summary>
	/// Same timeline as TakeYinJu, using XiaoFenJinJu.
	/// </summary>
	public void TakeJinJu()
	{
		if (UIGameManager.Instance.currentLevel == 14)
		{
			TakeAway();
			UIGameManager.Instance.isGameStart = false;
			GetComponent<Image>().enabled = false;
			OpenObj("XiaoFenJinJu");
			StartDelety(1, () =>
			{
                if(SoundManager.Instance != null)
                {
                    SoundManager.Instance.PlayEffect(SoundType.KaiQiang);
                }
				OpenObj("ZiDan");
				StartDelety(1.3f, () =>
				{
					CloseObj("LaoTou");
					OpenObj("LaoTouHuiJian");
					FadeOpen("ZiDanEffectt2", () =>
					{
						OpenObj("ZiDanEffectt");
						FadeClose("ZiDanEffectt2", null, 0.2f);
						StartDelety(1, () =>
						{
							CloseObj("XiaoFenJinJu");
							OpenObj("XiaoFenGanGa");
							CloseObj("XiiaoZi");
							OpenObj("XiiaoZiGanGa");
							if (GetObj("Phone").activeSelf)
							{
								OpenObj("Phone1");
							}
							GameOver("绝对武力");
						});
					}, 0.2f);
				});
			});
		}
	}

}
