/*
 * Tap handler whose outcome depends on the shared scene counter. At zero or below, it blocks input
 * and plays a two-second failure sequence. Otherwise it hides itself, opens PangXie2, and after
 * 0.2 seconds sends PangXieJiaYu off and reveals RedBaoShi2.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PangXie : BaseProp
{

    public void ActionS15()
    {
        if (!Singleton1<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (Singleton1<UIGameManager>.Instance.scene.num <= 0)
        {
            Singleton1<UIGameManager>.Instance.isGameStart = false;
            GetComponent<Image>().enabled = false;
            OpenObj("PangXieJia");
            StartDelety(1, () =>
            {
                CloseObj("XiaoFenPao");
                OpenObj("XiaoFenZhiXi");
                StartDelety(1, () =>
                {
                    CloseObj("XiaoZong");
                    OpenObj("XiaoZongGanGa");
                    CloseObj("XiaoZi");
                    OpenObj("XiaoZiGanGa");
                    GameOver("窒息");
                });
            });
        }
        else
        {
            // This branch leaves isGameStart true, so later taps are still accepted.
            GetComponent<Image>().enabled = false;
            OpenObj("PangXie2");
            StartDelety(0.2f, () =>
            {
                CloseObj("Fish1");
                OpenObj("FishQaq");
                // PangXieJiaYu hides only when its two-second move ends, while RedBaoShi2 opens
                // right away.
                GetObj("PangXieJiaYu").transform.DOMove(GetObj("PangXieJiaYuEnd").transform.position, 2).OnComplete(() =>
                {
                    CloseObj("PangXieJiaYu");
                });
                OpenObj("RedBaoShi2");
            });
        }
    }
}
