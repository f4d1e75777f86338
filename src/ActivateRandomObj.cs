/*
 * Shows one entry of Objs, picked at random, when the scene starts.
 */
using UnityEngine;

public class ActivateRandomObj : MonoBehaviour
{
    public GameObject[] Objs = new GameObject[3];

    private void Start()
    {
        Objs[Random.Range(0, Objs.Length)].SetActive(true);
    }
}
