/*
 * Ids 109 and 110 show Apple1 and AppleLot. With either shown, Action swaps Wei for Beer after 0.2
 * s, moves it 0.5 s to BeerEnd and shows BeerEat. Only Apple1 is then removed, so AppleLot stays.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShowApple : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(109, () =>
        {
            OpenObj("Apple1");
        });
        ConstainIdOnce(110, () =>
        {
            OpenObj("AppleLot");
        });
    }
    public void Action()
    {
        if(GetObj("Apple1").activeSelf || GetObj("AppleLot").activeSelf)
        {
            StartDelety(0.2f, () =>
            {
                CloseObj("Wei");
                OpenObj("Beer");
                GetObj("Beer").transform.DOMove(GetObj("BeerEnd").transform.position,0.5f).OnComplete(() =>
                {
                    CloseObj("Beer");
                    OpenObj("BeerEat");
                    if(GetObj("Apple1").activeSelf)
                    {
                        CloseObj("Apple1");
                    }
                    
                });
            });
        }
    }
}
