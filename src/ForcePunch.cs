/*
 * After timerInit seconds, pushes rb along dir once every timerCicle seconds, with each push
 * scaled by a random factor.
 */
using System.Collections;
using UnityEngine;

public class ForcePunch : MonoBehaviour
{
    public float force;
    public Vector2 dir;
    public Rigidbody2D rb;
    public float timerCicle = 1;
    public float timerInit;
    public bool randomInit;
    void OnEnable()
    {
        if (randomInit)
        {
            // These are float arguments, so the period can be any value from 0.3 to 1 second.
            timerCicle = Random.Range(0.3f, 1);
        }
        StartCoroutine(initDelay());
    }
    IEnumerator initDelay()
    {
        yield return new WaitForSeconds(timerInit);
        StartCoroutine(manualUpdate());
    }
    IEnumerator manualUpdate()
    {
        yield return new WaitForSeconds(timerCicle);
        if (enabled)
        {
            // The sine of a value in 0..1 gives a factor from 0 to about 0.84.
            rb.AddForce(dir * force * Mathf.Sin(Random.Range(0, 1f)));
        }
        StartCoroutine(manualUpdate());
    }
}
