/*
 * Checks a pipe puzzle every 0.3 seconds by comparing each piece's state with the allowed states
 * for its slot. When every slot with a nonempty list matches, one random player part heals by a
 * fifth of its base hp.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class correctPathLine
{
    /// <summary>
    /// An empty list accepts any state for that slot.
    /// </summary>
    public List<int> possibilities = new List<int>();
}
public class PathPipeline : MonoBehaviour
{
    public List<RotatePiece> pieces = new List<RotatePiece>();
    public List<correctPathLine> correctPath = new List<correctPathLine>();
    void OnEnable()
    {
        StartCoroutine(manualUpdate());
    }

    void checkVictory()
    {
        for (int i = 0; i < pieces.Count; i++)
        {
            if (correctPath[i].possibilities.Count > 0)
            {
                print(correctPath[i] + "correct state " + i + "   " + pieces[i].state);
                if (!correctPath[i].possibilities.Contains(pieces[i].state))
                {
                    return;
                }
            }
        }
        // Checking goes on after a match, so a solved board heals again on every tick.
        int index = Random.Range(1, 5);
        ManageStein.stein1[index].health(0.2f);
        print("Index" + index);
    }

    IEnumerator manualUpdate()
    {
        yield return new WaitForSeconds(0.3f);
        checkVictory();
        StartCoroutine(manualUpdate());
    }
}
