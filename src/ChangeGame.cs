/*
 * Cycles mini-games behind a curtain animation. After one frame it notes which entry of randomNext
 * is active and lets it run for that entry's time in timerByIndex. Then it closes the curtain,
 * waits two seconds, swaps in a different random entry and repeats.
 */
using System.Collections;
using UnityEngine;

public class ChangeGame : MonoBehaviour
{
    public GameObject[] randomNext = new GameObject[5];
    public Animator animatorCortina;
    public float[] timerByIndex = new float[5];
    int actualIndex = 0;


    private void OnEnable()
    {
        StartCoroutine(waitUntilEndFrame());
    }

    IEnumerator waitUntilEndFrame()
    {
        yield return new WaitForEndOfFrame();
        // If several entries are active, the last one wins; if none is, index 0 stays.
        for (int i = 0; i < randomNext.Length; i++)
        {
            if (randomNext[i].activeInHierarchy)
            {
                actualIndex = i;
                print(actualIndex);
            }
        }
        StartCoroutine(nextGame());
    }
    IEnumerator nextGame()
    {
        animatorCortina.SetBool("cort", false);
        yield return new WaitForSeconds(timerByIndex[actualIndex]);
        animatorCortina.SetBool("cort", true);
        yield return new WaitForSeconds(2);
        int index = actualIndex;
        // Rerolls until the pick differs from the current game, which needs at least two entries
        // to finish.
        while (index == actualIndex)
        {
            index = Random.Range(0, randomNext.Length);
            print(index);
        }
        randomNext[actualIndex].SetActive(false);
        actualIndex = index;
        randomNext[actualIndex].SetActive(true);
        StartCoroutine(nextGame());
    }
}
