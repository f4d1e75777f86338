/*
 * Plays the start clip on each enable and shows fightObj once timerActivate seconds have passed.
 * Disabling hides fightObj again, so each enable begins with it hidden.
 */
using System.Collections;
using UnityEngine;

public class AdminFight : MonoBehaviour
{
    public AudioClip start;
    public AudioSource audio;
    public float timerActivate;
    public GameObject fightObj;
    private void OnEnable()
    {
        audio.PlayOneShot(start);
        StartCoroutine(activateObj());
    }

    private void OnDisable()
    {
        fightObj.SetActive(false);
    }
    IEnumerator activateObj()
    {
        yield return new WaitForSeconds(timerActivate);
        fightObj.SetActive(true);
    }
}
