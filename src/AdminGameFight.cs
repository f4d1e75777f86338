using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Alternates fight rounds of timerRound seconds with mini-game phases of timerGame seconds,
/// driving the "Games" animator bool.
/// </summary>
public class AdminGameFight : MonoBehaviour
{
    public Animator animator;
    public bool fight;
    public float timerRound;
    public float timerGame;
    public Text bellText;
    public float showTimer;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(waitUntilStart());
        showTimer = timerRound;
    }

    // Update is called once per frame
    void Update()
    {
        if (fight)
        {
            showTimer -= Time.deltaTime;
            // Casting truncates toward zero, so 3.9 shows "3" and values between -1 and 0 show
            // "0".
            bellText.text = ((int)showTimer).ToString();
        }
    }
    IEnumerator waitUntilStart()
    {
        // The first round starts after a fixed 4 second intro.
        yield return new WaitForSeconds(4);
        fight = true;
        StartCoroutine(changeStates());
    }
    IEnumerator changeStates()
    {
        yield return new WaitForSeconds(timerRound);
        fight = false;
        animator.SetBool("Games", true);
        yield return new WaitForSeconds(timerGame);
        animator.SetBool("Games", false);
        fight = true;
        showTimer = timerRound;
        // The next cycle runs as a new coroutine, until this object stops its coroutines.
        StartCoroutine(changeStates());
    }
}
