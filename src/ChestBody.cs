/*
 * Marks a chest part. ManageStein counts only Extremity damage, so chests deal none.
 */
using UnityEngine;

public class ChestBody : BaseBody
{
}
