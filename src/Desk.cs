using UnityEngine;

public class Desk : BaseProp
{
	public override void PlayAction()
	{
		base.PlayAction();
		// Item 118 places Pen2.
		ConstainIdOnce(118, Action);
	}

    public void Action()
    {
        if(!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        OpenObj("Pen2");
        // If snow is already falling, PenXue follows after 1 s. The coroutine runs on the scene and
        // goes into scene.snowTimer, the slot ChangWeather stops.
        if(GetObj("XiaXue").activeSelf)
        {
            UIGameManager.Instance.scene.snowTimer = StartDelety(UIGameManager.Instance.scene, 1, () =>
            {
                OpenObj("PenXue");
                CloseObj("DangBanOpenXue");
                CloseObj("XiaXue");
                OpenImage(GetObj("DangBanClose"));
                CloseObj("Pen2");
            });
        }
    }
}
