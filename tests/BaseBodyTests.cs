using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules of a monster part that the fight and the mini-games rest on: damage, repair and healing.</summary>
public class BaseBodyTests
{
    /// <summary>A limb of the player's monster, as the Fight scene builds it.</summary>
    static Extremity part()
    {
        JobTests.fight();
        Engine.Frame();
        var body = GameObject.Find("Builder1").transform.GetChild(1).GetComponent<Extremity>();
        body.hp = body.baseHp = 50;
        return body;
    }

    [Fact]
    public void damageMarksDamagedThenBreaksAndReleasesAtZero()
    {
        var body = part();
        body.reciveDmg(20);
        Assert.Equal((30f, BaseBody.StatePart.Damaged, true, true), (body.hp, body.statePart, body.rb.isKinematic, body.joint.enabled));
        body.reciveDmg(30);
        Assert.Equal((0f, BaseBody.StatePart.Broken, false, false), (body.hp, body.statePart, body.rb.isKinematic, body.joint.enabled));
        body.reciveDmg(5);
        Assert.Equal(0f, body.hp);
    }

    [Fact]
    public void repairMendsABrokenPartAndCapsAtBaseHpWhileHealthDoesNot()
    {
        var body = part();
        body.reciveDmg(60);
        body.repairPart(15);
        Assert.Equal((5f, BaseBody.StatePart.Damaged), (body.hp, body.statePart));
        body.repairPart(100);
        Assert.Equal((50f, BaseBody.StatePart.Healty), (body.hp, body.statePart));
        body.health(0.2f);
        Assert.Equal(60f, body.hp);
    }
}
