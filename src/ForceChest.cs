/*
 * While enabled, pushes rb by dir1 and then by dir2, each scaled by force and one second apart.
 * Each cycle runs as a new coroutine.
 */
using System.Collections;
using UnityEngine;

public class ForceChest : MonoBehaviour
{
    public float force;
    public Vector2 dir1;
    public Vector2 dir2;
    public Rigidbody2D rb;
    void OnEnable()
    {
        StartCoroutine(manualUpdate());
    }
    IEnumerator manualUpdate()
    {
        yield return new WaitForSeconds(1);
        rb.AddForce(dir1 * force);
        yield return new WaitForSeconds(1);
        rb.AddForce(dir2 * force);
        print("Calls");
        StartCoroutine(manualUpdate());
    }
}
