using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules of a monster part that the fight and the mini-games rest on.</summary>
public class BaseBodyTests
{
    static Extremity part()
    {
        var o = new GameObject("Limb");
        var body = o.AddComponent<Extremity>();
        body.rb = o.AddComponent<Rigidbody2D>();
        body.rb.isKinematic = true;
        body.joint = o.AddComponent<HingeJoint2D>();
        body.hp = 50;
        Engine.Frame();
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
