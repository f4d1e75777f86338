/*
 * Assembles a creature from five prefabs when it wakes. It clones the chest, arms and legs at this
 * object's position as its children. Next it finds attachment points on the cloned chest and a
 * hinge joint on each limb by tag. Then it moves each limb to its point and connects the limb's
 * hinge to that point's rigidbody. The steps must run in this order, because the searches read the
 * clones and Build reads what the searches found.
 */
using UnityEngine;

public class BuildMonster : MonoBehaviour
{
    /// <summary>
    /// Holds a prefab until Awake and the spawned clone afterwards; the limb fields work the same
    /// way, so they must be set before Awake.
    /// </summary>
    public GameObject chest;

    public GameObject leftArm;
    public GameObject rightArm;
    public GameObject leftLeg;
    public GameObject rightLeg;

    /// <summary>
    /// Taken from children 0 and 1 of the chest child tagged NeckPoint; the pelvis points come the
    /// same way from the child tagged pelvisPoint.
    /// </summary>
    Transform neckPoint1;
    Transform neckPoint2;
    Transform pelvisPoint1;
    Transform pelvisPoint2;

    HingeJoint2D leftArmJoint;
    HingeJoint2D rightArmJoint;
    HingeJoint2D leftLegJoint;
    HingeJoint2D rightLegJoint;

    private void Awake()
    {
        Instantiate();
        getPoints();
        Build();
    }

    private void getPoints()
    {

        // This loop has no break, so if several chest children share a tag, the last one wins.
        // Each tagged child needs at least two children of its own.
        for (int i = 0; i < chest.transform.childCount; i++)
        {
            if (chest.transform.GetChild(i).tag == "NeckPoint")
            {
                neckPoint1 = chest.transform.GetChild(i).GetChild(0);
                neckPoint2 = chest.transform.GetChild(i).GetChild(1);
            }
            if (chest.transform.GetChild(i).tag == "pelvisPoint")
            {
                pelvisPoint1 = chest.transform.GetChild(i).GetChild(0);
                pelvisPoint2 = chest.transform.GetChild(i).GetChild(1);
            }
        }

        // Only the first child with the matching tag supplies the joint. Build uses every joint,
        // so each limb prefab needs such a child carrying a HingeJoint2D.
        for (int i = 0; i < rightArm.transform.childCount; i++)
        {
            if (rightArm.transform.GetChild(i).tag == "RightArmPoint")
            {
                rightArmJoint = rightArm.transform.GetChild(i).GetComponent<HingeJoint2D>();
                break;
            }
        }

        for (int i = 0; i < leftArm.transform.childCount; i++)
        {
            if (leftArm.transform.GetChild(i).tag == "LeftArmPoint")
            {
                leftArmJoint = leftArm.transform.GetChild(i).GetComponent<HingeJoint2D>();
                break;
            }
        }

        for (int i = 0; i < leftLeg.transform.childCount; i++)
        {
            if (leftLeg.transform.GetChild(i).tag == "LeftLegPoint")
            {
                leftLegJoint = leftLeg.transform.GetChild(i).GetComponent<HingeJoint2D>();
                break;
            }
        }

        for (int i = 0; i < rightLeg.transform.childCount; i++)
        {
            if (rightLeg.transform.GetChild(i).tag == "RightLegPoint")
            {
                rightLegJoint = rightLeg.transform.GetChild(i).GetComponent<HingeJoint2D>();
                break;
            }
        }
    }

    /// <summary>
    /// This takes no arguments, so the calls inside resolve to the inherited Object.Instantiate
    /// overloads, not to this method.
    /// </summary>
    void Instantiate()
    {

        chest = Instantiate(chest, transform.position, transform.rotation);
        leftArm = Instantiate(leftArm, transform.position, transform.rotation);
        rightArm = Instantiate(rightArm, transform.position, transform.rotation);
        leftLeg = Instantiate(leftLeg, transform.position, transform.rotation);
        rightLeg = Instantiate(rightLeg, transform.position, transform.rotation);

        chest.transform.SetParent(transform);
        leftArm.transform.SetParent(transform);
        rightArm.transform.SetParent(transform);
        leftLeg.transform.SetParent(transform);
        rightLeg.transform.SetParent(transform);
    }

    void Build()
    {
        // The right arm goes to neck child 0 and the left arm to child 1; the legs follow the same
        // order on the pelvis children.
        rightArm.transform.position = neckPoint1.transform.position;
        leftArm.transform.position = neckPoint2.transform.position;
        rightLeg.transform.position = pelvisPoint1.transform.position;
        leftLeg.transform.position = pelvisPoint2.transform.position;

        // Linking a hinge to the point's Rigidbody2D pins the limb to the chest. A null
        // connectedBody anchors the hinge to the world instead.
        rightLegJoint.connectedBody = pelvisPoint1.GetComponent<Rigidbody2D>();
        leftLegJoint.connectedBody = pelvisPoint2.GetComponent<Rigidbody2D>();

        if (rightArmJoint != null)
        {
            print("Finded");
        }
        rightArmJoint.connectedBody = neckPoint1.GetComponent<Rigidbody2D>();
        leftArmJoint.connectedBody = neckPoint2.GetComponent<Rigidbody2D>();
    }
}
