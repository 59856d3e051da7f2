/*
 * Swaps the scene between Qing and Xue weather when clicked, and ignores clicks while
 * UIGameManager's isGameStart is false. The clicked object hides its own Image and shows the other
 * weather object and its 1 marker. If a board is open, the open board, the snow and the PenXue
 * timer follow the new weather. That timer lives in scene.snowTimer, which is shared with Desk and
 * Rope.
 */
using DG.Tweening;
using UnityEngine;

public class ChangWeather : BaseProp
{
	public void ActionS9()
	{
		if (!UIGameManager.Instance.isGameStart)
		{
			return;
		}
		if (gameObject.name.Equals("Qing"))
		{
			GetComponent<UnityEngine.UI.Image>().enabled = false;
			// Hiding uses the Image, not SetActive, so the other weather object needs SetActive
			// only the first time it is shown; after that only its Image is turned back on.
			if (!GetObj("Xue").activeSelf)
			{
				GetObj("Xue").SetActive(true);
			}
			else
			{
				GetObj("Xue").GetComponent<UnityEngine.UI.Image>().enabled = true;
			}

			CloseObj("Qing1");
			OpenObj("Xue1");
			if (GetObj("DangBanOpenQing").activeSelf)
			{
				CloseObj("DangBanOpenQing");
				OpenObj("DangBanOpenXue");
				OpenObj("XiaXue");
				// The 1 s timer that closes the board with PenXue is stored in scene.snowTimer.
				// Switching back to Qing before it fires can stop it.
				if(GetObj("Pen2").activeSelf)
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
		}
		else
		{
			GetComponent<UnityEngine.UI.Image>().enabled = false;
			if (!GetObj("Qing").activeSelf)
			{
				GetObj("Qing").SetActive(true);
			}
			else
			{
				GetObj("Qing").GetComponent<UnityEngine.UI.Image>().enabled = true;
			}
			CloseObj("Xue1");
			OpenObj("Qing1");
			if (GetObj("DangBanOpenXue").activeSelf)
			{
				OpenObj("DangBanOpenQing");
				CloseObj("DangBanOpenXue");
				CloseObj("XiaXue");
                if(GetObj("Pen2").activeSelf)
                {
                    if (UIGameManager.Instance.scene.snowTimer != null)
                    {
                        UIGameManager.Instance.scene.StopCoroutine(UIGameManager.Instance.scene.snowTimer);
                        UIGameManager.Instance.scene.snowTimer = null;
                    }
                }
			}
		}
	}
}
