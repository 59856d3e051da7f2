/*
 * On this prop's action, ConstainIdOnce with id 123 runs ShowFeiBiao. It flashes a throwing pose
 * for 0.2 seconds while Biao appears, and after one second it hides this prop and starts the Key
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DangBan : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(123, ShowFeiBiao);
    }

    void ShowFeiBiao()
    {
        CloseObj("XiaoFen");
        OpenObj("XiaoFenReng");
        StartDelety(0.2f, () =>
        {
            CloseObj("XiaoFenReng");
            OpenObj("XiaoFen");
        });
        OpenObj("Biao");
        StartDelety(1, () =>
        {
            GetComponent<Image>().enabled = false;
            OpenObj("TopBad");
            // SetAsLastSibling makes Key draw above its UI siblings.
            GetObj("Key").GetComponent<RectTransform>().SetAsLastSibling();
            GetObj("Key").GetComponent<Animator>().enabled = true;
        });
    }

}
