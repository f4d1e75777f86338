/*
 * A body part whose dmg ManageStein deals to the other side each second while the part is
 * unbroken.
 */
using UnityEngine;

public class Extremity : BaseBody
{
    public float dmg;
    public int punchChance;
    public int criticChance;
}
