using System.Collections;
using UnityEngine;

/// <summary>
/// Heals a random part five seconds after start by count percent of its base hp.
/// </summary>
public class Clicker : MonoBehaviour
{
    int count = 0;

    void Start()
    {
        StartCoroutine(health());
    }
    private void OnEnable()
    {
        count = 0;
    }
    IEnumerator health()
    {
        yield return new WaitForSeconds(5);
        int index = Random.Range(1, 5);
        // Integer division: any count below 100 heals zero.
        ManageStein.stein1[index].health(count / 100);
        print("Index" + index);
    }
}
