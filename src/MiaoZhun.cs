/*
 * Handles a choice among the objects named MiaoZhun1, MiaoZhun2 and MiaoZhun3. ActionS5 checks and
 * clears the shared isGameStart flag, disables the Image on all three, then runs the branch
 * matching this object's name. Each branch opens Stone and fires the Animator trigger of the same
 * name. Branches 1 and 3 replace Npc with LNpc or RNpc and set isGameStart back to true, while
 * branch 2 ends in GameOver.
 */
using UnityEngine;
using DG.Tweening;

public class MiaoZhun : BaseProp
{
    public void ActionS5()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        // All three Images are disabled whichever one was chosen. A name outside the three leaves
        // them disabled and the flag cleared, with no branch run.
        GetObj("MiaoZhun1").GetComponent<UnityEngine.UI.Image>().enabled = false;
        GetObj("MiaoZhun2").GetComponent<UnityEngine.UI.Image>().enabled = false;
        GetObj("MiaoZhun3").GetComponent<UnityEngine.UI.Image>().enabled = false;
        if (name.Equals("MiaoZhun1"))
        {
            MiaoZhun1();
        }
        else if (name.Equals("MiaoZhun2"))
        {
            print(GetObj("MiaoZhun1").GetComponent<UnityEngine.UI.Image>().enabled);
            MiaoZhun2();
        }
        else if (name.Equals("MiaoZhun3"))
        {
            MiaoZhun3();
        }
    }

    public void MiaoZhun1()
    {
        CloseObj("XiaoZi");
        OpenObj("XiaoZiDuo");
        StartDelety(0.3f, () =>
        {
            CloseObj("XiaoZiDuo");
            OpenObj("XiaoZiDuo2");

            OpenObj("Stone");
            GetObj("Stone").GetComponent<Animator>().SetTrigger("MiaoZhun1");
            StartDelety(1.5f, () =>
             {
                 CloseObj("Npc");
                 OpenObj("LNpc");
                 // Setting the flag back to true lets the guarded Action methods run again. LNpc
                 // is one of the names LiuMang.TakeMuBan dispatches on.
                 Singleton<UIGameManager>.Instance.isGameStart = true;
             });
        }); 
    }

    public void MiaoZhun2()
    {
        CloseObj("XiaoZi");
        OpenObj("XiaoZiDuo");
        StartDelety(0.5f, () =>
        {
            CloseObj("XiaoZiDuo");
            OpenObj("XiaoZiDuo2");
            OpenObj("Stone");
            GetObj("Stone").GetComponent<Animator>().SetTrigger("MiaoZhun2");
            StartDelety(1f, () =>
            {
                CloseObj("Npc");
                OpenObj("NpcFire");
                // Waits for NpcFire to reach NpcFire2 and a further StartDelety step before
                // GameOver; the flag stays false.
                GetObj("NpcFire").transform.DOMove(GetObj("NpcFire2").transform.position, 1f).OnComplete(()=>
                {
                StartDelety(0.2f, () =>
                {
                    CloseObj("NpcFire");
                    OpenObj("NpcCut");
                    CloseObj("XiaoZong");
                    OpenObj("XiaoZongDown");
                    GameOver("激怒");
                });
                });
                
            });
        });
     
    }

    public void MiaoZhun3()
    {
        CloseObj("XiaoZi");
        OpenObj("XiaoZiDuo");
        StartDelety(0.5f, () =>
        {
            CloseObj("XiaoZiDuo");
            OpenObj("XiaoZiDuo2");
            OpenObj("Stone");
            GetObj("Stone").GetComponent<Animator>().SetTrigger("MiaoZhun3");
            StartDelety(1f, () =>
             {
                 CloseObj("Npc");
                 OpenObj("RNpc");
                 Singleton<UIGameManager>.Instance.isGameStart = true;
             });
        });
    }
}
