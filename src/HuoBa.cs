/*
 * Id 103 once runs TakeHuoBa, a chain of nested StartDelety steps and a DOTween move: Fire3
 * appears, Bing gives way to ShuiDi, ShuiDi2 slides to ShuiDi2End, and finally ZhongZi is replaced
 * by Hua.
 */
using UnityEngine;
using UnityEngine.UI;
using Garlic;
using DG.Tweening;

public class HuoBa : BaseProp
{
    
    public override void PlayAction()
    {
        base.PlayAction();

        ConstainIdOnce(103, TakeHuoBa);
    }

    public void TakeHuoBa()
    {
        OpenObj("Fire3");
        StartDelety(1 , ()=> {
            CloseObj("Bing");
            OpenObj("ShuiDi");

            StartDelety(1 , ()=> {
                CloseObj("ShuiDi");
                OpenObj("ShuiDi2");

                // A local move, so ShuiDi2 and ShuiDi2End need the same parent for ShuiDi2 to land
                // on its marker.
                GetObj("ShuiDi2").transform.DOLocalMove(GetObj("ShuiDi2End").transform.localPosition, 1.5f).OnComplete(()=> {
                    CloseObj("ShuiDi2");
                    OpenObj("ShuiDi3");

                    StartDelety(0.2f , () => {
                        CloseObj("ShuiDi3");
                    });

                    StartDelety(1, ()=> {
                        CloseObj("ZhongZi");

                        OpenObj("Hua");
                    });
                });
            });
        });
    }

}
