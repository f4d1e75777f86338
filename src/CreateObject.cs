/*
 * On each enable, destroys the first child if there is one and spawns a fresh copy of objectToSpwn
 * as a child here.
 */
using UnityEngine;

public class CreateObject : MonoBehaviour
{
    public GameObject objectToSpwn;
    void OnEnable()
    {
        if(transform.childCount > 0)
        {
            Destroy(transform.GetChild(0).gameObject);
        }
        var o = Instantiate(objectToSpwn, transform.position, transform.rotation);
        o.transform.SetParent(transform);
        
    }
}
