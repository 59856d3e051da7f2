/*
 * Runs a chained walk sequence: each character's walk tween starts only in the OnComplete of the
 * one before it. The state of AppleLot when XiaoZi sets off decides the ending, either
 * GameCompelete or a drop scene that ends in GameOver. The shared UIGameManager.isGameStart flag
 * is checked and cleared first, so a repeat call while the chain runs returns at once.
 */
using UnityEngine;
using DG.Tweening;

public class Beer : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoZong");
        OpenObj("XiaoZongWalk2");
        // DOMoveX tweens only the x position over 1.5, so the walker keeps its own y. XiaoFen's
        // walk starts from this OnComplete, not in parallel with it.
        GetObj("XiaoZongWalk2").transform.DOMoveX(GetObj("XiaoZongWalkEnd").transform.position.x, 1.5f).OnComplete(()=>
        {
        CloseObj("XiaoZongWalk2");
        OpenObj("XiaoZong2");
         CloseObj("XiaoFen");
         OpenObj("XiaoFenWalk2");
         GetObj("XiaoFenWalk2").transform.DOMoveX(GetObj("XiaoZongWalkEnd").transform.position.x, 1.5f).OnComplete(()=>
         {
            CloseObj("XiaoFenWalk2");
            OpenObj("XiaoFen2");
         
            CloseObj("XiaoZi");
            OpenObj("XiaoZiWalk2");
                // AppleLot is read here, after two 1.5 walks, not at the moment Action was called.
                if (GetObj("AppleLot").activeSelf)
                {
                    GetObj("XiaoZiWalk2").transform.DOMoveX(GetObj("XiaoZongWalkEnd").transform.position.x, 1.5f).OnComplete(() =>
                    {
                        CloseObj("XiaoZiWalk2");
                        OpenObj("XiaoZi2");
                         GameCompelete("过河");
                    });
                }
                else
                {
                GetObj("XiaoZiWalk2").transform.DOMoveX(GetObj("XiaoZiDiao").transform.position.x, 1f).OnComplete(() =>
                {
                    CloseObj("XiaoZiWalk2");
                    OpenObj("XiaoZiDiao2");
                    GetComponent<UnityEngine.UI.Image>().enabled = false;
                    OpenObj("BeerStand");

                GetObj("XiaoZiDiao2").transform.DOMoveY(GetObj("XiaoZiDiaoEnd").transform.position.y, 1f).OnComplete(()=>
                {
                        CloseObj("XiaoZiDiao2");
                        OpenObj("WaterFlower");

                        StartDelety(0.2f,()=>
                        {

                            CloseObj("WaterFlower");
                            OpenObj("XiaoZiHand");

                            // The hand tween is started but not waited on: GameOver is called in
                            // the same step while the 2 move is still running.
                            GetObj("XiaoZiHand").transform.DOMoveY(GetObj("XiaoZiHandEnd").transform.position.y, 2f);
                            GameOver("时间不足");
                        });

                });
                   
                });
                }




         });

        });
    }
}
