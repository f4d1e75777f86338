/*
 * Destroys its own game object timer seconds after it starts.
 */
using UnityEngine;

public class DestroyInTime : MonoBehaviour
{
    public float timer;

    void Start()
    {
        Destroy(gameObject,timer);
    }
}
