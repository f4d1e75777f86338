/*
 * Swings this object back and forth between 0 and -180 degrees until tryToAcert freezes it. If the
 * frozen angle lies in (minAngle, maxAngle], one random player part heals by hpHealth times its
 * base hp. Each enable restarts the swing and shows Button.
 */
using UnityEngine;

public class AcertMax : MonoBehaviour
{
    public GameObject Button;
    public float speed;
    public bool stop;
    public float actualValue;
    public float minAngle;
    public float maxAngle;
    public float hpHealth;
    private void OnEnable()
    {
        stop = false;
        Button.SetActive(true);
    }
    void Update()
    {
        if (!stop)
        {
            // PingPong bounces the value between 0 and 180. At speed 90 and time 3 the input is
            // 270, which maps back to 90.
            actualValue = Mathf.PingPong(Time.time * speed, 180);
            transform.rotation = Quaternion.Euler(0, 0, -1 * actualValue);
        }
    }
    public void tryToAcert()
    {
        if (!stop)
        {
            stop = true;

            if (actualValue > minAngle && actualValue <= maxAngle)
            {

                // Range with ints excludes the upper bound, so index is 1 to 4 and stein1 entry 0
                // is never healed here.
                int index = Random.Range(1, 5);
                ManageStein.stein1[index].health(hpHealth);
                print("Index" + index);
            }
            print(actualValue);
        }
    }
}
