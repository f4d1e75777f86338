/*
 * Drives each job of the game through the menu and Fight scenes, moving time on with Engine.Run
 * and Engine.Frame and then checking scene objects. fight() enters the Fight scene from the menu
 * and is also used by BaseBodyTests. play() goes on into the first mini-game phase and forces one
 * named game to be the active one. heals() records the player's limb hp before and after an
 * action, and healsOneLimbBy() turns that change into a check on a fraction of baseHp. Most checks
 * rest on how many seconds have passed since fight() was called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Each job of the game, through the example's scenes, with input given as a player gives it.</summary>
public class JobTests
{
    internal static void fight()
    {
        Scenes.Start();
        // Sends changeScene to the menu's Play object, as its button does, so the Fight scene
        // loads along the game's own path.
        GameObject.Find("Play").SendMessage("changeScene", "Fight");
    }

    /// <summary>
    /// Searches the scene roots directly, because GameObject.Find returns only active objects and
    /// MiniGames or FightPanel may be hidden.
    /// </summary>
    static GameObject root(string name) => Engine.Roots().Find(o => o.name == name);

    static List<BaseBody> parts(string builder)
    {
        var b = GameObject.Find(builder).transform;
        // Keeps child order, so index 0 is the chest and indexes 1 to 4 are the limbs; a child
        // without a BaseBody gives null.
        return Enumerable.Range(0, b.childCount).Select(i => b.GetChild(i).GetComponent<BaseBody>()).ToList();
    }

    /// <summary>Plays a mini-game in the first mini-game phase, the fight paused: the one that was
    /// picked is swapped for it, which is then hidden and shown again, as on a later turn.</summary>
    static GameObject play(string game)
    {
        fight();
        // By 12.1 seconds the first mini-game phase has begun and one game is shown.
        Engine.Run(12.1f);
        var games = GameObject.Find("MiniGames").GetComponent<ChangeGame>().randomNext;
        // Shows only the named game and hides the rest, including whichever game was picked.
        foreach (var g in games) g.SetActive(g.name == game);
        var played = games.First(g => g.name == game);
        Engine.Frame();
        played.SetActive(false);
        // Turning it off and on again makes its enable logic run a second time, as it does on a
        // later turn.
        played.SetActive(true);
        Engine.Frame();
        return played;
    }

    /// <summary>The player's limbs whose hp the action changed, and by how much.</summary>
    static List<(BaseBody part, float gain)> heals(Action action)
    {
        // Skip(1) leaves out the chest, so only the four limbs are counted.
        var limbs = parts("Builder1").Skip(1).ToList();
        var before = limbs.Select(l => l.hp).ToList();
        action();
        // Gain is hp after minus hp before, and unchanged limbs are dropped, so an empty list
        // means nothing healed; a limb going from 30 to 40 gives gain 10.
        return limbs.Select((l, i) => (l, l.hp - before[i])).Where(h => h.Item2 != 0).ToList();
    }

    static void healsOneLimbBy(float fraction, Action action)
    {
        // Assert.Single fails if no limb or more than one limb changed.
        var (part, gain) = Assert.Single(heals(action));
        // Compared to three decimal places; with baseHp 50 and fraction 0.02 the expected gain is
        // 1.
        Assert.Equal(part.baseHp * fraction, gain, 3);
    }

    /// <summary>
    /// Uses each child's own active flag, not whether it is active in the hierarchy.
    /// </summary>
    static IEnumerable<Transform> shown(Transform parent) => Enumerable.Range(0, parent.childCount).Select(parent.GetChild).Where(t => t.gameObject.activeSelf);

    static void click(Transform t) => Engine.Click(t.position.x, t.position.y);

    static void until(Func<bool> done)
    {
        // Stops after 1000 frames so a condition that is never met cannot hang the test; the
        // assertions that follow then fail instead.
        for (int i = 0; i < 1000 && !done(); i++) Engine.Frame();
    }

    [Fact]
    public void menuComesFirstAndButtonsChangeScene()
    {
        Scenes.Start();
        Assert.True(GameObject.Find("Play"));
        GameObject.Find("Play").SendMessage("changeScene", "Fight");
        Assert.False(GameObject.Find("Play"));
        Assert.True(GameObject.Find("Referee"));
        GameObject.Find("Back").SendMessage("changeScene", "Menu");
        Assert.True(GameObject.Find("Play"));
        Assert.False(GameObject.Find("Referee"));
    }

    [Fact]
    public void eachBuilderPinsItsOwnSidesLimbsToTheChest()
    {
        fight();
        foreach (var (builder, foe) in new[] { ("Builder1", false), ("Builder2", true) })
        {
            var body = parts(builder);
            Assert.All(body, p => Assert.Equal(foe, p.name.StartsWith("Foe")));
            Assert.IsType<ChestBody>(body[0]);
            // points[i] and kinds[i] belong to the limb at index i + 1: arms on the neck points,
            // legs on the pelvis points.
            var points = new[] { "NeckPoint/NeckPoint2", "NeckPoint/NeckPoint1", "pelvisPoint/pelvisPoint2", "pelvisPoint/pelvisPoint1" };
            var kinds = new[] { "LeftArm", "RightArm", "LeftLeg", "RightLeg" };
            for (int i = 0; i < 4; i++)
            {
                var limb = (Extremity)body[i + 1];
                var point = GameObject.Find(builder + "/" + body[0].name + "/" + points[i]).transform;
                Assert.Contains(kinds[i], limb.name);
                Assert.Equal(point.position, limb.transform.position);
                // The limb's joint must be tied to its anchor point's Rigidbody2D, not just placed
                // on top of it.
                Assert.Same(point.GetComponent<Rigidbody2D>(), limb.joint.connectedBody);
            }
        }
    }

    [Fact]
    public void theBrawlHitsEverySecondWithUnbrokenLimbsEvenAfterAReload()
    {
        fight();
        Engine.Run(1.5f);
        GameObject.Find("Back").SendMessage("changeScene", "Menu");
        GameObject.Find("Play").SendMessage("changeScene", "Fight");
        // The scene is reloaded before the check, so the brawl must still work after a second
        // load.
        Engine.Run(1.5f);
        var player = parts("Builder1");
        var foe = parts("Builder2");
        // Makes sure ManageStein.stein1 holds the parts of the reloaded scene, not the old ones.
        Assert.Equal(player, ManageStein.stein1);
        var broken = (Extremity)foe[1];
        // Damage equal to its own hp takes the limb to zero and breaks it.
        broken.reciveDmg(broken.hp);
        float before = player.Sum(p => p.hp);
        Engine.Run(1);
        // In one second each unbroken foe limb hits once for its dmg; the chest is not an
        // Extremity, so it adds nothing.
        Assert.Equal(before - foe.OfType<Extremity>().Where(l => l != broken).Sum(l => l.dmg), player.Sum(p => p.hp), 3);
        Assert.Equal(0, broken.hp);
    }

    [Fact]
    public void roundsAlternateWithMiniGamePhases()
    {
        fight();
        var games = GameObject.Find("Referee").GetComponent<Animator>();
        var bell = GameObject.Find("Referee/Bell").GetComponent<Text>();
        Engine.Run(5.5f);
        Assert.Equal("6", bell.text);
        Engine.Run(2);
        // The bell reads 6 after 5.5 s and 4 two seconds later, so it counts down by one each
        // second.
        Assert.Equal("4", bell.text);
        Assert.False(games.GetBool("Games"));
        Engine.Run(7);
        Assert.True(games.GetBool("Games"));
        Assert.Equal((true, false), (root("MiniGames").activeSelf, root("FightPanel").activeSelf));
        Engine.Run(18);
        Assert.False(games.GetBool("Games"));
        Assert.Equal((false, true), (root("MiniGames").activeSelf, root("FightPanel").activeSelf));
    }

    [Fact]
    public void eachRoundRingsShowsTheBrawlAndPlaysTheNextMusic()
    {
        fight();
        var panel = GameObject.Find("FightPanel");
        // played lists the clips in the order the AudioSource played them.
        var played = panel.GetComponent<AudioSource>().played;
        var brawl = panel.GetComponent<AdminFight>().fightObj;
        Assert.False(brawl.activeSelf);
        Engine.Run(1.5f);
        Assert.True(brawl.activeSelf);
        Engine.Run(11);
        Assert.False(brawl.activeSelf);
        Engine.Run(19);
        Assert.True(brawl.activeSelf);
        // Turning the panel off and on twice acts out rounds 3 and 4.
        for (int round = 3; round <= 4; round++)
        {
            panel.SetActive(false);
            panel.SetActive(true);
        }
        // After Music3 the music goes back to Music1, and each round's music comes after a
        // BellRing.
        Assert.Equal("BellRing Music1 BellRing Music2 BellRing Music3 BellRing Music1", string.Join(" ", played.Select(c => c.name)));
    }

    [Fact]
    public void miniGamesChangeBehindTheCurtain()
    {
        fight();
        Engine.Run(12.1f);
        var games = GameObject.Find("MiniGames");
        // Child 0 of MiniGames is the curtain.
        var curtain = games.transform.GetChild(0).gameObject;
        var first = Assert.Single(games.GetComponent<ChangeGame>().randomNext, g => g.activeSelf);
        Assert.False(curtain.activeSelf);
        Engine.Run(6);
        Assert.True(curtain.activeSelf);
        Engine.Run(2);
        // By 20.1 s the curtain has come down and gone again, and a different game is showing.
        Assert.NotSame(first, Assert.Single(games.GetComponent<ChangeGame>().randomNext, g => g.activeSelf));
        Assert.False(curtain.activeSelf);
    }

    [Fact]
    public void aDialStopHealsOnlyInsideTheWindowAndEachPartOpensADial()
    {
        var dial = play("Dial").GetComponent<AcertMax>();
        // Waits until the dial is at least 5 past minAngle and still below maxAngle.
        until(() => dial.actualValue > dial.minAngle + 5 && dial.actualValue < dial.maxAngle);
        healsOneLimbBy(dial.hpHealth, () => dial.gameObject.SendMessage("tryToAcert"));

        // activateMiniGame on the chest creates a Dial clone; stopping it below the window must
        // heal nothing.
        parts("Builder1")[0].activateMiniGame();
        var opened = GameObject.Find("Dial(Clone)").GetComponent<AcertMax>();
        Assert.True(opened.Button.activeInHierarchy);
        until(() => opened.actualValue < opened.minAngle - 5);
        Assert.Empty(heals(() => opened.gameObject.SendMessage("tryToAcert")));
    }

    [Fact]
    public void clicksHealALimbFiveSecondsAfterTheClickerStarts()
    {
        var clicker = play("Clicker");
        for (int i = 0; i < 10; i++) clicker.SendMessage("OnClick");
        // Ten clicks give no heal at once; the 0.1 heal arrives within 5.1 seconds of the clicker
        // starting.
        healsOneLimbBy(0.1f, () => Engine.Run(5.1f));
    }

    [Fact]
    public void aCorrectPipePathHealsALimbAndAWrongStartStateDoesNot()
    {
        var path = play("Pipes").GetComponent<PathPipeline>();
        Engine.Frame();
        // Every piece is set to state 0, a start that does not match the path, so 0.6 s passes
        // without a heal.
        path.pieces.ForEach(p => p.state = 0);
        Assert.Empty(heals(() => Engine.Run(0.6f)));
        // Each OnClick steps a piece on to its next state until that state is one of the path's
        // allowed ones; an empty possibilities list accepts any state.
        for (int i = 0; i < path.pieces.Count; i++)
            while (path.correctPath[i].possibilities.Count > 0 && !path.correctPath[i].possibilities.Contains(path.pieces[i].state))
                path.pieces[i].gameObject.SendMessage("OnClick");
        healsOneLimbBy(0.2f, () => Engine.Run(0.3f));
    }

    [Fact]
    public void sewingAnUpThenADownPointDrawsAStitch()
    {
        var sew = play("Sew").GetComponent<SewGAME>();
        Engine.Frame();
        var up = Assert.Single(shown(sew.parentUpPoints));
        // Clicking the single up point shown heals 0.02 and then shows a down point.
        healsOneLimbBy(0.02f, () => click(up));
        var down = Assert.Single(shown(sew.parentDownPoints));
        click(down);
        Assert.Equal(2, sew.line.positionCount);
        Assert.Equal((down.position, up.position), (sew.line.GetPosition(0), sew.line.GetPosition(1)));
        // After the stitch two up points are shown.
        Assert.Equal(2, shown(sew.parentUpPoints).Count());
    }

    [Fact]
    public void aClickedWormFreezesSplashesAndGoesAndKillsHeal()
    {
        var smasher = play("Smasher");
        var worm = smasher.transform.GetChild(0).GetChild(0).GetChild(0);
        var head = worm.GetChild(0).GetChild(0);
        // The assertions sit inside the action, so the heal is measured over the whole click,
        // splash and removal.
        healsOneLimbBy(1 / 50f, () =>
        {
            click(head);
            Assert.True(head.GetComponent<Rigidbody2D>().isKinematic);
            Assert.True(GameObject.Find("Splash(Clone)"));
            Engine.Run(1.1f);
            Assert.False(GameObject.Find("Splash(Clone)"));
            Assert.True(worm);
            Engine.Run(4);
            // Unity's bool conversion of a destroyed object is false, so this checks that the worm
            // is gone.
            Assert.False(worm);
        });
    }

    [Fact]
    public void chestsAndArmsArePushedOverTime()
    {
        fight();
        var chest = parts("Builder1")[0].rb;
        var leftArm = parts("Builder1")[1].rb;
        Engine.Run(2.1f);
        Assert.Equal(new Vector2(0, 4), chest.velocity);
        // After 2.1 s the chest moves straight up at 4, and the left arm moves to the left.
        Assert.True(leftArm.velocity.x < 0);
    }
}
