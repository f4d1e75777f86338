using System.Collections;
using UnityEngine;

/// <summary>
/// Worm smashing: clicks kill worms on the mask layers, and five seconds after each showing a random
/// part heals by kills over 50.
/// </summary>
public class Smasher : MonoBehaviour
{
    int killedWorms;
 
    RaycastHit hit;
    public LayerMask mask;

    void OnEnable()
    {
        StartCoroutine(health());
    }

    void Update()
    {
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetKeyDown(KeyCode.Mouse0) && Physics.Raycast(ray, out hit, Mathf.Infinity, mask))
        {
            // Every collider on the mask must carry DestroyWorm.
            hit.transform.GetComponent<DestroyWorm>().destroyWorm();
            hit.collider.enabled = false;
            killedWorms++;
        }
    }
    IEnumerator health()
    {
        yield return new WaitForSeconds(5);
        int index = Random.Range(1, 5);
        ManageStein.stein1[index].health(killedWorms / 50f);
        print("Index" + index);
    }

}
