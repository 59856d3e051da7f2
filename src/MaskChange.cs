/*
 * On level 18 only, adds listeners to the shared left and right buttons that slide the Mask object
 * while it is active. Left returns it to the local origin. Right moves it to the image position at
 * the current index, and if XiaoZongJu or XiaoFenJu is then visible, it blocks input and fades the
 * mask out, reopening input when the fade ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MaskChange : BaseProp
{
    private int num = 0;
    protected override void Start()
    {
        base.Start();
        if (Singleton1<UIGameManager>.Instance.currentLevel == 18)
        {
            Singleton1<UIGameManager>.Instance.leftBtn.GetComponent<Button>().onClick.AddListener(() =>
            {
                print(321132);
                if (GetObj("Mask").activeSelf)
                {
                    GetObj("Mask").transform.DOLocalMove(Vector3.zero, 0.2f).SetEase(Ease.Linear);
                }
            });
            Singleton1<UIGameManager>.Instance.rightBtn.GetComponent<Button>().onClick.AddListener(() =>
            {
                if (GetObj("Mask").activeSelf)
                {
                    // currentPosition indexes imagePosition, so it must be a valid index whenever
                    // the right button is clicked.
                    GetObj("Mask").transform.DOLocalMove(Singleton1<UIGameManager>.Instance.imagePosition[Singleton1<UIGameManager>.Instance.currentPosition], 0.2f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        if (GetObj("XiaoZongJu").activeSelf || GetObj("XiaoFenJu").activeSelf)
                        {
                            Singleton1<UIGameManager>.Instance.isGameStart = false;
                            FadeClose(GetObj("Mask"), () =>
                                 {
                                     Singleton1<UIGameManager>.Instance.isGameStart = true;
                                 });
                        }
                    });
                }
            });
        }
    }
}
