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
