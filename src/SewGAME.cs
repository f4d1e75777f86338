/*
 * Runs a sewing mini-game. Clicking a revealed Down point reveals a random hidden Up point, and
 * the reverse. Once one of each has been clicked, a stitch from the down point to the up point is
 * added to the line. Each reveal adds one to healthPoints, and each click that hits a collider
 * heals a random player part by healthPoints percent of its base hp.
 */
using UnityEngine;

public class SewGAME : MonoBehaviour
{
    public Transform parentUpPoints;
    public Transform parentDownPoints;

    public LineRenderer line;

    /// <summary>
    /// Number of positions in the line, two per stitch.
    /// </summary>
    int vertex;
    RaycastHit hit;
    public GameObject[] upPoints;
    public GameObject[] downPoints;

    Transform actualDown;
    Transform actualUp;

    /// <summary>
    /// The last index still in each array's pick pool; entries after it have already been used.
    /// </summary>
    int lastIndexDown,LastIndexUp;

    public int healthPoints;
    // Start is called before the first frame update
    void Start()
    {
        upPoints = new GameObject[parentUpPoints.childCount];
        downPoints = new GameObject[parentDownPoints.childCount];

        for (int i = 0; i < parentUpPoints.childCount; i++)
        {
            upPoints[i] = parentUpPoints.GetChild(i).gameObject;
        }

        for (int i = 0; i < parentDownPoints.childCount; i++)
        {
            downPoints[i] = parentDownPoints.GetChild(i).gameObject;
        }

        lastIndexDown = downPoints.Length-1;
        LastIndexUp = upPoints.Length-1;


        RandomActivateUp();
    }
    void RandomActivateUp()
    {
        if (LastIndexUp >= 0)
        {
            // Int Range excludes LastIndexUp, so the last pool entry is picked only when it is the
            // sole one, since Range(0, 0) returns 0.
            int index = Random.Range(0, LastIndexUp);
            upPoints[index].SetActive(true);
            // Switch
            upPoints[index] = upPoints[LastIndexUp];
            LastIndexUp--;
            // Give health
            healthPoints++;
        }
    }
    void RandomActiveDown()
    {
        if (lastIndexDown >= 0)
        {
            int index = Random.Range(0, lastIndexDown);
            downPoints[index].SetActive(true);
            // Switch
            downPoints[index] = downPoints[lastIndexDown];
            lastIndexDown--;
            // Give health
            healthPoints++;
        }
    }

    void Update()
    {
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Physics.Raycast tests 3D colliders only, so the points need 3D colliders.
        if (Input.GetKeyDown(KeyCode.Mouse0) && Physics.Raycast(ray, out hit, 100))
        {
            if (hit.transform.tag == "Down")
            {
                actualDown = hit.transform;
                // Turning the collider off stops the same point from being clicked twice.
                hit.collider.enabled = false;
                RandomActivateUp();
            }
            if (hit.transform.tag == "Up")
            {
                actualUp = hit.transform;
                hit.collider.enabled = false;
                RandomActiveDown();
            }
            // Runs on whichever click completes a pair, then clears both points for the next pair.
            if (actualUp != null && actualDown != null)
            {
                vertex++;
                line.positionCount = vertex;
                line.SetPosition(vertex - 1, actualDown.position);
                vertex++;
                line.positionCount = vertex;
                line.SetPosition(vertex - 1, actualUp.position);
                actualUp = null;
                actualDown = null;
            }
            // Heals on every hit, not only on completed stitches.
            health();
        }

    }

    public void health()
    {
        int index = Random.Range(1, 5);
        // Dividing by 100f gives a fraction, so 7 reveals heal 7% of baseHp; index is 1 to 4.
        ManageStein.stein1[index].health(healthPoints/100f);
        print("Index" + index);
    }
}
