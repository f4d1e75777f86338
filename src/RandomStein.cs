/*
 * In Awake, picks one random prefab per body slot for each builder: b1 takes from the first five
 * arrays and b2 from the f-prefixed ones. These picks take effect only if this Awake runs before
 * each BuildMonster's Awake, since that Awake replaces the fields with clones.
 */
using UnityEngine;

public class RandomStein : MonoBehaviour
{
    public BuildMonster b1;
    public BuildMonster b2;

    public GameObject[] chest;
    public GameObject[] leftArm;
    public GameObject[] rightArm;
    public GameObject[] leftLeg;
    public GameObject[] rightLeg;

    public GameObject[] fchest;
    public GameObject[] fleftArm;
    public GameObject[] frightArm;
    public GameObject[] fleftLeg;
    public GameObject[] frightLeg;

    void Awake()
    {
        b1.chest = chest[Random.Range(0, chest.Length)];
        b1.leftArm = leftArm[Random.Range(0, leftArm.Length)];
        b1.rightArm = rightArm[Random.Range(0, rightArm.Length)];
        b1.leftLeg = leftLeg[Random.Range(0, leftLeg.Length)];
        b1.rightLeg = rightLeg[Random.Range(0, rightLeg.Length)];

        b2.chest = fchest[Random.Range(0, fchest.Length)];
        b2.leftArm = fleftArm[Random.Range(0, fleftArm.Length)];
        b2.rightArm = frightArm[Random.Range(0, frightArm.Length)];
        b2.leftLeg = fleftLeg[Random.Range(0, fleftLeg.Length)];
        b2.rightLeg = frightLeg[Random.Range(0, frightLeg.Length)];
    }
}
