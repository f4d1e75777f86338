using System.Collections;
using UnityEngine;

/// <summary>
/// Heals a random part five seconds after each showing by count percent of its base hp.
/// </summary>
public class Clicker : MonoBehaviour
{
    int count = 0;

    private void OnEnable()
    {
        count = 0;
        StartCoroutine(health());
    }
    public void OnClick()
    {
        count++;
    }
    IEnumerator health()
    {
        yield return new WaitForSeconds(5);
        int index = Random.Range(1, 5);
        ManageStein.stein1[index].health(count / 100f);
        print("Index" + index);
    }
}
