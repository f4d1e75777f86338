/*
 * Runs the automatic fight between two creatures. Start collects the BaseBody of each child under
 * builder1 into the static stein1 and of each child under builder2 into stein2. Once a second,
 * each unbroken Extremity adds its dmg to its side's list, and each listed hit lands on a random
 * part of the other side. Both lists are rebuilt before either side strikes, so parts broken in a
 * tick still strike back in that same tick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManageStein : MonoBehaviour
{
    public Transform builder1;
    public Transform builder2;
    public List<BaseBody> stein2 = new List<BaseBody>();
    public List<float> dmgs1 = new List<float>();
    public List<float> dmgs2 = new List<float>();
    /// <summary>
    /// OnEnable runs before Start on the first activation. Without this flag, that first enable
    /// would start a second damage loop.
    /// </summary>
    public bool alreadyStart;
    /// <summary>
    /// Static so mini-games reach the player parts; Start clears it, so a reloaded scene holds only
    /// its own parts.
    /// </summary>
    public static List<BaseBody> stein1 = new List<BaseBody>();

    void Start()
    {
        stein1.Clear();
        for (int i = 0; i < builder1.transform.childCount; i++)
        {
            stein1.Add(builder1.GetChild(i).GetComponent<BaseBody>());
        }
        for (int i = 0; i < builder2.transform.childCount; i++)
        {
            stein2.Add(builder2.GetChild(i).GetComponent<BaseBody>());
        }
        StartCoroutine(manualUpdate());
        alreadyStart = true;
    }

    private void OnEnable()
    {
        if (alreadyStart)
        {
            StartCoroutine(manualUpdate());
        }
    }
    void calculateDmg(List<BaseBody> body, int stein)
    {
        // Any stein value other than 1 selects the second side.
        if (stein == 1)
        {
            dmgs1.Clear();
        }
        else
        {
            dmgs2.Clear();
        }

        // Only Extremity parts count. Two unbroken arms with dmg 5 and one broken leg give the
        // list 5, 5.
        body.ForEach(x =>
        {
            if (x is Extremity)
            {
                if (stein == 1)
                {
                    if (x.statePart != BaseBody.StatePart.Broken)
                    {
                        dmgs1.Add(((Extremity)x).dmg);
                    }
                }
                else
                {
                    if (x.statePart != BaseBody.StatePart.Broken)
                    {
                        dmgs2.Add(((Extremity)x).dmg);
                    }
                }
            }

        });
    }
    /// <summary>
    /// makeDmg(1) hits the first side with the second side's list. Each entry targets one random
    /// part, and a pick that is already Broken is skipped rather than rerolled.
    /// </summary>
    void makeDmg(int stein)
    {

        if (stein == 1)
        {
            dmgs2.ForEach(x =>
            {
                var index = Random.Range(0, stein1.Count);

                if (stein1[index].statePart != BaseBody.StatePart.Broken)
                {
                    stein1[index].reciveDmg(x);
                }

            });
        }
        else
        {
            dmgs1.ForEach(x =>
            {
                var index = Random.Range(0, stein2.Count);

                if (stein2[index].statePart != BaseBody.StatePart.Broken)
                {
                    stein2[index].reciveDmg(x);
                }
            });
        }
    }
    /// <summary>
    /// Each tick starts a fresh coroutine for the next one, so the loop runs until this object's
    /// coroutines stop.
    /// </summary>
    IEnumerator manualUpdate()
    {
        yield return new WaitForSeconds(1);
        calculateDmg(stein1, 1);
        calculateDmg(stein2, 2);

        makeDmg(1);
        makeDmg(2);
        StartCoroutine(manualUpdate());
    }
}
