using System.Collections;
using UnityEngine;

/// <summary>
/// Level 1's guide: one step shown at a time and a hand that moves until StopMove. A player who
/// has finished it once (QBTutorial) doesn't get it.
/// </summary>
public class Tutorial : Singleton<Tutorial>
{
    public GameObject[] steps;
    public GameObject hand;

    private int index;
    private Coroutine move;

    protected override void Awake()
    {
        base.Awake();
        if (PlayerPrefs.GetInt("QBTutorial", 0) == 1)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        steps[index].SetActive(true);
        move = StartCoroutine(Move());
    }

    private IEnumerator Move()
    {
        Vector3 start = hand.transform.localPosition;
        for (float t = 0; ; t += Time.deltaTime)
        {
            hand.transform.localPosition = start + new Vector3(0, (float)System.Math.Sin(t * 2 * System.Math.PI) * 20);
            yield return null;
        }
    }

    public void Next()
    {
        HideStep();
        index++;
        if (index < steps.Length)
        {
            steps[index].SetActive(true);
        }
    }

    public void HideStep()
    {
        if (index < steps.Length)
        {
            steps[index].SetActive(false);
        }
    }

    public void StopMove()
    {
        StopCoroutine(move);
        hand.SetActive(false);
    }
}
