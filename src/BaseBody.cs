/*
 * Tracks hit points and a damage state for one body part. reciveDmg lowers hp, and once hp reaches
 * zero it lets the part fall loose by making its rigidbody dynamic and turning off its hinge.
 * repairPart and health raise hp again. Start records the starting hp as baseHp, which caps
 * repairPart and scales health.
 */
using UnityEngine;
[System.Serializable]
public struct multimediaSound
{
    public AudioClip brokenSound;
    public AudioClip effectSound;
    public AudioClip criticDamage;
}

public class BaseBody : MonoBehaviour
{
    public enum StatePart
    {
        Healty, Damaged, Broken
    }
    public AudioSource audio;
    public AudioClip scream;
    public HingeJoint2D joint;
    public Rigidbody2D rb;
    public StatePart statePart;
    public float hp;
    public float baseHp;
    public multimediaSound sounds;
    public GameObject miniGame;
    // Start is called before the first frame update
    public virtual void Start()
    {
        baseHp = hp;
    }

    public void reciveDmg(float dmg)
    {
        if (audio && scream)
        {
            audio.PlayOneShot(scream);
        }
        // Damage lands only while hp is positive, but a part at zero or below is still set Broken
        // again by the next check.
        if (hp > 0)
        {
            hp -= dmg;
            statePart = StatePart.Damaged;
        }
        if (hp <= 0)
        {
            if (rb != null)
            {
                rb.isKinematic = false;
            }
            if(joint != null)
            {
                joint.enabled = false;
            }

            statePart = StatePart.Broken;
        }
    }

    public void repairPart(int healthRepair)
    {
        // Overshooting clamps hp to baseHp and marks the part Healty: baseHp 100, hp 90 and a
        // repair of 20 give 100. Otherwise hp rises, and the state changes only from Broken to
        // Damaged.
        if (hp + healthRepair > baseHp)
        {
            hp = baseHp;
            statePart = StatePart.Healty;
        }
        else
        {
            hp += healthRepair;
        }

        if (statePart == StatePart.Broken)
        {
            statePart = StatePart.Damaged;
        }
    }
    public void activateMiniGame()
    {
        Instantiate(miniGame, miniGame.transform.position, miniGame.transform.rotation);
    }

    /// <summary>
    /// Adds a fraction of baseHp with no cap and no state change. baseHp 100 and porcentage 0.2 add
    /// 20, even past baseHp.
    /// </summary>
    public void health(float porcentage)
    {
        hp += baseHp * porcentage;
    }
}
