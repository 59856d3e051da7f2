using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Rope : BaseProp
{
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        // Once PenXue is shown, the rope does nothing.
        if (GetObj("PenXue").activeSelf)
        {
            return;
        }
        // In Xue weather the board opens with snow. With Pen2 present, a 1 s timer stored in
        // scene.snowTimer closes it again. In Qing weather the board only opens.
        if (GetObj("Xue").activeSelf)
        {
            CloseImage(GetObj("DangBanClose"));
            OpenObj("DangBanOpenXue");
            OpenObj("XiaXue");
            if (GetObj("Pen2").activeSelf)
            {
                UIGameManager.Instance.scene.snowTimer = StartDelety(UIGameManager.Instance.scene, 1, () =>
                {
                    CloseObj("Pen2");
                    OpenObj("PenXue");
                    CloseObj("XiaXue");
                    CloseObj("DangBanOpenXue");
                    OpenImage(GetObj("DangBanClose"));
                });
            }
        }
        else
        {
            CloseImage(GetObj("DangBanClose"));
            OpenObj("DangBanOpenQing");
        }
    }
}
