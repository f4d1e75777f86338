/*
 * Kills a worm: it freezes the rigidbody, spawns effectDeath and destroys the grandparent object
 * five seconds later.
 */
using UnityEngine;

public class DestroyWorm : MonoBehaviour
{
    public GameObject effectDeath;
    public Rigidbody2D rb;
    public void destroyWorm()
    {
        rb.isKinematic = true;
        Instantiate(effectDeath,transform.position,transform.rotation);
        Destroy(transform.parent.parent.gameObject, 5);
    }
}
