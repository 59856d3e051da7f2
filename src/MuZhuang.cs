/*
 * Plays this prop's failure sequence as chained DOTween moves. XiaoZong walks 1.5 s, then XiaoFen
 * walks 1.5 s to the same x, then XiaoZi walks 1 s and falls 1 s, a splash shows for 0.2 s, and
 * GameOver runs. ActionS11 instead puts items into the pack: Biao first while it is shown, then
 * this prop on the next click.
 */
using DG.Tweening;

public class MuZhuang : BaseProp
{
	public void Action()
	{
		if (!UIGameManager.Instance.isGameStart)
		{
			return;
		}
		UIGameManager.Instance.isGameStart = false;
		CloseObj("XiaoZong");
		OpenObj("XiaoZongWalk");
		GetObj("XiaoZongWalk").transform.DOMoveX(GetObj("XiaoZongWalkEnd").transform.position.x, 1.5f).OnComplete(() =>
		{
			CloseObj("XiaoZongWalk");
			OpenObj("XiaoZong2");
			CloseObj("XiaoFen");
			OpenObj("XiaoFenWalk");
			GetObj("XiaoFenWalk").transform.DOMoveX(GetObj("XiaoZongWalkEnd").transform.position.x, 1.5f).OnComplete(() =>
			{
				CloseObj("XiaoFenWalk");
				OpenObj("XiaoFen2");
				CloseObj("XiaoZi");
				OpenObj("XiaoZiWalk");
				GetObj("XiaoZiWalk").transform.DOMoveX(GetObj("XiaoZiDiao").transform.position.x, 1f).OnComplete(() =>
				{
					CloseObj("MuDa");
					OpenObj("MuHuai");
					CloseObj("XiaoZiWalk");
					OpenObj("XiaoZiDiao");
					GetObj("XiaoZiDiao").transform.DOMoveY(GetObj("XiaoZiDiaoEnd").transform.position.y, 1f).OnComplete(() =>
					{
						CloseObj("XiaoZiDiao");
						OpenObj("WaterFlower");
                        StartDelety(0.2f, () =>
                        {
                            CloseObj("WaterFlower");
                            OpenObj("XiaoZiHand");
                            // The hand move is started but not awaited, and GameOver runs at 5.2 s
                            // after the click.
                            GetObj("XiaoZiHand").transform.DOMoveY(GetObj("XiaoZiHandEnd").transform.position.y, 2f);
                            GameOver("朽木");
                        });
					});
				});
			});
            // This is scheduled when XiaoZong arrives, so at 2 s MuXiao becomes MuDa, which
            // XiaoZi's arrival at 4 s turns into MuHuai.
            StartDelety(0.5f, () =>
            {
                CloseObj("MuXiao");
                OpenObj("MuDa");
            });
		});

        // Runs alongside the walk: at 0.5 s this Image hides and MuXiao shows.
        StartDelety(0.5f, () =>
        {
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            OpenObj("MuXiao");
        });
	}

    public void ActionS11()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if (GetObj("Biao").activeSelf)
        {
            ItemPack.Instance.PutIn(GetObj("Biao").GetComponent<Prop>());
            CloseObj("Biao");
        }else
        {
            ItemPack.Instance.PutIn(GetComponent<Prop>());
            gameObject.SetActive(false);
        }
    }
}
