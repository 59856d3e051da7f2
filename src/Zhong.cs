/*
 * Starts a countdown clock in Start for levels 8, 9 and 10: zhen turns one full circle, in 30 s on
 * levels 8 and 9 and in 15 s on level 10. If the game is still running when the turn ends, the
 * level is lost with a level-specific scene. Clearing isGameStart before then skips that ending.
 * Other levels get no countdown.
 */
using DG.Tweening;
using UnityEngine;

public class Zhong : BaseProp
{
	public GameObject zhen;
	protected override void Start()
	{
		base.Start();
		if (UIGameManager.Instance.currentLevel == 8)
		{
			ZhongZouS8();
		}
		if (UIGameManager.Instance.currentLevel == 9)
		{
			ZhongZouS9();
		}
		if (UIGameManager.Instance.currentLevel == 10)
		{
			ZhongZouS10();
		}
	}

    private void ZhongZouS8()
    {
        // FastBeyond360 makes the -360 target a full turn rather than no turn, and Linear keeps
        // the hand moving at 12 degrees per second over 30 s.
        zhen.transform.DORotate(new Vector3(0, 0, -360), 30, RotateMode.FastBeyond360)
        .SetEase(Ease.Linear).OnComplete(() =>
        {
            if (UIGameManager.Instance.isGameStart)
            {
                UIGameManager.Instance.isGameStart = false;
                OpenObj("Black");
                // Black stays up 2 s before the figures swap and GameOver runs.
                StartDelety(2, () =>
                {
                    CloseObj("Black");
                    CloseObj("XiaoZi");
                    CloseObj("XiaoFenShuZhi");
                    CloseObj("XiaoFen");
                    CloseObj("XiaoFenJian");
                    OpenObj("XiaoZiDao");
                    OpenObj("XiaoFenDao");
                    GameOver("被袭");
                });
            }
        });
    }

	private void ZhongZouS9()
    {
		zhen.transform.DORotate(new Vector3(0, 0, -360), 30, RotateMode.FastBeyond360)
		.SetEase(Ease.Linear).OnComplete(() =>
		{
			if (UIGameManager.Instance.isGameStart)
			{
				UIGameManager.Instance.isGameStart = false;
				CloseObj("XiaoZi");
				OpenObj("XiaoZiHuo");
				CloseObj("XiaoFen");
				OpenObj("XiaoFenJing2");
				GameOver("过热");
			}
		});
	}
	private void ZhongZouS10()
	{
		zhen.transform.DORotate(new Vector3(0, 0, -360), 15, RotateMode.FastBeyond360)
		.SetEase(Ease.Linear).OnComplete(() =>
		{
			if (UIGameManager.Instance.isGameStart)
			{
				UIGameManager.Instance.isGameStart = false;
				// Whether XiaoFen is shown picks the ending: FireMuBan with GameOver("燃烧"), or
				// FireMuBan2 with an empty message, each after a 1.5 s move.
				if (GetObj("XiaoFen").activeSelf)
				{
					OpenObj("FireMuBan");
					GetObj("FireMuBan").transform.DOMove(GetObj("FireMuBanEnd").transform.position,1.5f).OnComplete(() =>
                    {
                        GameOver("燃烧");
                    });
				}
				else
				{
					OpenObj("FireMuBan2");
					GetObj("FireMuBan2").transform.DOMove(GetObj("FireMuBan2End").transform.position,1.5f).OnComplete(() =>
                    {
                        GameOver("");
                    });
				}
			}
		});

    }
}
