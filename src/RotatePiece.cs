/*
 * A pipe piece whose state picks one of five target angles; each frame its rotation eases toward
 * that angle, and a click advances the state.
 */
using UnityEngine;

public class RotatePiece : MonoBehaviour
{
    public int state;
    void Start()
    {
        // The integer range excludes 5, so the starting state is 0 to 4.
        state = Random.Range(0, 5);
    }
    public void OnClick()
    {
        state++;

        // Clicks cycle the state 1, 2, 3, 4, 1, so 0 occurs only as a starting state.
        if (state == 5)
        {
            state = 1;
        }
    }
    void Update()
    {
        switch (state)
        {
            case (0):
                // Lerping by deltaTime times 15 covers a quarter of the remaining gap per frame at
                // 60 fps.
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * 15);
                break;
            case (1):
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, 90), Time.deltaTime * 15);
                break;
            case (2):
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, 180), Time.deltaTime * 15);
                break;
            case (3):
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, 270), Time.deltaTime * 15);
                break;
            case (4):
                // 360 degrees is the same orientation as 0, so states 0 and 4 look alike.
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, 360), Time.deltaTime * 15);
                break;
        }
    }
}
