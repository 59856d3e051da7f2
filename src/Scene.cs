/*
 * Sets up a scene per level: on Start it reads the current level from UIGameManager and, for a few
 * levels, switches named objects on or off, picks background music or schedules a delayed hide.
 * Objects are found by name in the serialized gameObjects array, so each name passed to OpenObj or
 * CloseObj must be an entry there. SoundManager is shared: level 6 starts its second music source
 * and OnDestroy pauses that source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Scene : MonoBehaviour
{
    public LevelType levelType;

    public GameObject bg;

    [SerializeField] private GameObject[] playerArray;

    public GameObject[] gameObjects;

    public Vector3[] movePos;

    public int num;

    public Tweener currentTweener1;
    public Tweener currentTweener2;

    public Coroutine snowTimer = null;

    // Start is called before the first frame update
    void Start()
    {
         if (Singleton1<UIGameManager>.Instance.currentLevel == 24)
         {
             // A stored S23 value of 0 or less, including a missing key, selects LeftBg, Left1 and
             // the SenLin track; any positive value selects LeftBg2, Left2 and HuiJian.
             if (PlayerPrefs.GetInt("S23", 0) <= 0)
             {
                 CloseObj("LeftBg2");
                 OpenObj("LeftBg");
                 CloseObj("Left2");
                 OpenObj("Left1");
                 
                 if (Singleton1<SoundManager>.Instance != null)
                 {
                     Singleton1<SoundManager>.Instance.PlayBgm(SoundType.SenLin, true);
                 }
             }
             else
             {
                 CloseObj("LeftBg");
                 OpenObj("LeftBg2");
                 CloseObj("Left1");
                 OpenObj("Left2");
                 
                 if (Singleton1<SoundManager>.Instance != null)
                 {
                     Singleton1<SoundManager>.Instance.PlayBgm(SoundType.HuiJian, true);
                 }
             }
         }
         
         
         if (Singleton1<UIGameManager>.Instance.currentLevel == 3)
         {
             // Hides XiaoLan one second after Start; if this component is destroyed first, the
             // coroutine stops with it and the hide never runs.
             StartCoroutine(Wait(1, () => {
                 CloseObj("XiaoLan");
             }));
         }

         if (Singleton1<UIGameManager>.Instance.currentLevel == 6)
         {
             if (Singleton1<SoundManager>.Instance != null)
             {
                 // Plays on the second source, which OnDestroy pauses when this scene is
                 // destroyed.
                 Singleton1<SoundManager>.Instance.PlayBgm2(SoundType.HeLiu, true);
             }
         }

         if (Singleton1<UIGameManager>.Instance.currentLevel == 25)
         {
             // Resets the shared level counter during Start, so anything reading currentLevel
             // afterwards sees 1.
             Singleton1<UIGameManager>.Instance.currentLevel = 1;
         }
         
    }

    public void Init() {
        if (movePos.Length == 0)
        {
            // A zero-length movePos becomes {(0,0,0), (-1440,0,0)}; a non-empty serialized array
            // is kept as it is.
            movePos = new Vector3[2];
            movePos[0] = new Vector3(0f, 0f, 0f);
            movePos[1] = new Vector3(-1440f, 0f, 0f);
        }
    }

    public GameObject GetBg() {
        return bg;
    }

    public void Close(GameObject gameObj) {
        gameObj.SetActive(false);
    }

    public void HidePlayer()
    {
        if (playerArray.Length == 0)
        {
            return;
        }

        foreach (GameObject player in playerArray)
        {
            if (player != null && player.activeSelf)
            {
                player.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Linear search that returns the first match in array order, skipping null or destroyed
    /// entries, and null when nothing matches.
    /// </summary>
    public GameObject GetObj(string name) {
        foreach (GameObject go in gameObjects) {
            if (go == null) {
                continue;
            }
            if (go.name == name) {
                return go;
            }
        }
        return null;
    }

    /// <summary>
    /// GetObj gives null for an unknown name, so the name must exist in gameObjects before
    /// SetActive is reached.
    /// </summary>
    public void CloseObj(string name) {
        GetObj(name).SetActive(false);
    }

    public void OpenObj(string name) {
        GetObj(name).SetActive(true);
    }

    public void OpenObj(GameObject obj)
    {
        obj.SetActive(true);
    }

    /// <summary>
    /// Waits timer seconds of scaled game time, then runs action unless it is null.
    /// </summary>
    IEnumerator Wait(float timer, Action action)
    {
        yield return new WaitForSeconds(timer);
        action?.Invoke();
        }

    /// <summary>
    /// Only bgm2 is paused here; the main bgm source is left untouched.
    /// </summary>
    private void OnDestroy()
    {
        if (Singleton1<SoundManager>.Instance != null)
        {
            if (Singleton1<SoundManager>.Instance.bgm2.isPlaying)
            {
                Singleton1<SoundManager>.Instance.bgm2.Pause();
            }
        }
    }


}
