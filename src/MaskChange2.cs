/*
 * On Start, hooks the UIGameManager left and right buttons so each click tweens the mask to
 * imagePosition[currentPosition] over 0.2 seconds at linear speed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MaskChange2 : MonoBehaviour
{
  
    public GameObject mask;

    private void Start() {
        Change();
    }

    private void Change()
    {
        Singleton1<UIGameManager>.Instance.leftBtn.GetComponent<Button>().onClick.AddListener(()=> {
          // The index is read when the click fires, not when the listener is added, so
          // currentPosition must be a valid imagePosition index at that moment.
          mask.transform.DOLocalMove(Singleton1<UIGameManager>.Instance.imagePosition[Singleton1<UIGameManager>.Instance.currentPosition], 0.2f).SetEase(Ease.Linear);
        });

        Singleton1<UIGameManager>.Instance.rightBtn.GetComponent<Button>().onClick.AddListener(()=> {
          mask.transform.DOLocalMove(Singleton1<UIGameManager>.Instance.imagePosition[Singleton1<UIGameManager>.Instance.currentPosition], 0.2f).SetEase(Ease.Linear);
        });
    }
}
