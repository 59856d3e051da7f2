/*
 * Runs the ending chase once enabled, using its own name lookup over the gameObjects array. After
 * 2 s the three figures swap to running versions and move to XiaoHuangRunEnd's x. XiaoHuang takes
 * 3 s, then Teacher runs 3 s and OnBackBtn fires, 8 s after enabling. WeakMen and MuscleMen vanish
 * on arrival, at 2.5 s and 2 s.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Over : MonoBehaviour
{
    public GameObject[] gameObjects;
    void OnEnable()
    {
        StartCoroutine(Delety());
    }

    IEnumerator Delety()
    {
        yield return new WaitForSeconds(2);
        CloseObj("XiaoHuang");
        CloseObj("WeakMen");
        CloseObj("MuscleMen");
        OpenObj("XiaoHuangRun");
        OpenObj("WeakMenRun");
        OpenObj("MuscleMenRun");
        GetObj("XiaoHuangRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd").transform.position.x, 3)
        .OnComplete(() =>
        {
            CloseObj("XiaoHuangRun");
            CloseObj("Teacher");
            OpenObj("TeacherRun");
            GetObj("TeacherRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd").transform.position.x, 3)
            .OnComplete(() =>
            {
                UIGameManager.Instance.OnBackBtn();
            });
        });
        GetObj("WeakMenRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd").transform.position.x, 2.5f)
        .OnComplete(() =>
        {
            CloseObj("WeakMenRun");
        });
        GetObj("MuscleMenRun").transform.DOMoveX(GetObj("XiaoHuangRunEnd").transform.position.x, 2f)
        .OnComplete(() =>
        {
            CloseObj("MuscleMenRun");
        });
    }

    /// <summary>
    /// Linear search that skips null slots and returns the first object with the name, or null.
    /// CloseObj and OpenObj use the result directly, so every name they get must be in gameObjects.
    /// </summary>
    public GameObject GetObj(string name)
    {
        foreach (GameObject go in gameObjects)
        {
            if (go == null)
            {
                continue;
            }
            if (go.name == name)
            {
                return go;
            }
        }
        return null;

    }

    public void CloseObj(string name)
    {
        GetObj(name).SetActive(false);
    }

    public void OpenObj(string name)
    {
		GetObj(name).SetActive(true);
	}
}
