// The host's part, done by Unity's scene files in the real game: builds the Menu and Fight scenes
// in code from the game's scripts, wired as the scenes wire them. Clips are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    const int wormLayer = 8;

    /// <summary>Registers both scenes and loads the first, as Unity does at start.</summary>
    public static void Start()
    {
        SceneManager.Register("Menu", menu);
        SceneManager.Register("Fight", fight);
        SceneManager.LoadScene("Menu");
    }

    static void menu()
    {
        camera();
        make("Play").AddComponent<ChangeScene>();
    }

    static void fight()
    {
        camera();
        make("Back").AddComponent<ChangeScene>();

        // Prefabs never run themselves: Instantiate clones them into the scene.
        var prefabs = make("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
        var dial = dialGame(prefabs);
        var splash = make("Splash", prefabs);
        splash.AddComponent<DestroyInTime>().timer = 1;
        var field = make("WormField", prefabs);
        for (int i = 0; i < 3; i++)
        {
            var head = make("Head", make("Body", make("Worm" + (i + 1), field.transform, 2 * i - 2).transform).transform);
            head.layer = wormLayer;
            head.AddComponent<Collider>();
            var worm = head.AddComponent<DestroyWorm>();
            worm.rb = head.AddComponent<Rigidbody2D>();
            worm.effectDeath = splash;
        }

        var stein = make("RandomStein").AddComponent<RandomStein>();
        foreach (var foe in new[] { false, true })
        {
            string side = foe ? "Foe" : "";
            GameObject[] two(string part, string point) => new[] { 1, 2 }.Select(v => part == "Chest"
                ? chest(prefabs, side + part + v, v, dial) : limb(prefabs, side + part + v, point, v, dial)).ToArray();
            var chests = two("Chest", null);
            var leftArms = two("LeftArm", "LeftArmPoint");
            var rightArms = two("RightArm", "RightArmPoint");
            var leftLegs = two("LeftLeg", "LeftLegPoint");
            var rightLegs = two("RightLeg", "RightLegPoint");
            if (foe) (stein.fchest, stein.fleftArm, stein.frightArm, stein.fleftLeg, stein.frightLeg) = (chests, leftArms, rightArms, leftLegs, rightLegs);
            else (stein.chest, stein.leftArm, stein.rightArm, stein.leftLeg, stein.rightLeg) = (chests, leftArms, rightArms, leftLegs, rightLegs);
        }
        stein.b1 = make("Builder1", null, -6).AddComponent<BuildMonster>();
        stein.b2 = make("Builder2", null, 6).AddComponent<BuildMonster>();

        var referee = make("Referee");
        var admin = referee.AddComponent<AdminGameFight>();
        admin.animator = referee.AddComponent<Animator>();
        admin.bellText = make("Bell", referee.transform, 0, 4).AddComponent<Text>();
        admin.timerRound = 8;
        admin.timerGame = 18;

        var panel = make("FightPanel");
        var brawl = make("Brawl", panel.transform);
        brawl.SetActive(false);
        var manage = brawl.AddComponent<ManageStein>();
        manage.builder1 = stein.b1.transform;
        manage.builder2 = stein.b2.transform;
        var start = panel.AddComponent<AdminFight>();
        start.audio = panel.AddComponent<AudioSource>();
        start.start = new AudioClip("BellRing");
        start.timerActivate = 1;
        start.fightObj = brawl;
        var music = panel.AddComponent<FightMusicManager>();
        music.audio = start.audio;
        music.clips = new[] { new AudioClip("Music1"), new AudioClip("Music2"), new AudioClip("Music3") };

        var games = make("MiniGames");
        games.SetActive(false);
        admin.animator.states.Add(("Games", games, true));
        admin.animator.states.Add(("Games", panel, false));
        var curtain = make("Curtain", games.transform);
        curtain.SetActive(false);
        var cycle = games.AddComponent<ChangeGame>();
        cycle.animatorCortina = games.AddComponent<Animator>();
        cycle.animatorCortina.states.Add(("cort", curtain, true));
        cycle.timerByIndex = new float[] { 6, 6, 6, 6, 6 };

        var clicker = make("Clicker", games.transform);
        clicker.AddComponent<Clicker>();

        var pipes = make("Pipes", games.transform);
        var path = pipes.AddComponent<PathPipeline>();
        for (int i = 0; i < 3; i++) path.pieces.Add(make("Piece" + (i + 1), pipes.transform, 2 * i - 2).AddComponent<RotatePiece>());
        path.correctPath = new List<correctPathLine> { states(1, 3), states(2, 4), states() };

        var sew = make("Sew", games.transform);
        var sewing = sew.AddComponent<SewGAME>();
        sewing.line = sew.AddComponent<LineRenderer>();
        sewing.parentUpPoints = make("Ups", sew.transform).transform;
        sewing.parentDownPoints = make("Downs", sew.transform).transform;
        for (int i = 0; i < 4; i++)
        {
            point(sewing.parentUpPoints, "Up", 2 * i - 3, 2);
            point(sewing.parentDownPoints, "Down", 2 * i - 3, -2);
        }

        var smasher = make("Smasher", games.transform);
        smasher.AddComponent<Smasher>().mask = 1 << wormLayer;
        make("Field", smasher.transform).AddComponent<CreateObject>().objectToSpwn = field;

        cycle.randomNext = new[] { dialGame(games.transform), clicker, pipes, sew, smasher };
        foreach (var game in cycle.randomNext) game.SetActive(false);
        games.AddComponent<ActivateRandomObj>().Objs = cycle.randomNext;
    }

    static GameObject make(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.SetParent(parent);
        o.transform.position = (parent ? parent.position : new Vector3()) + new Vector3(x, y, 0);
        return o;
    }

    static void camera()
    {
        var o = make("Main Camera", tag: "MainCamera");
        o.transform.position = new Vector3(0, 0, -10);
        o.AddComponent<Camera>();
    }

    /// <summary>The timing dial; its StopButton is the UI button that calls tryToAcert on it.</summary>
    static GameObject dialGame(Transform parent)
    {
        var o = make("Dial", parent);
        var dial = o.AddComponent<AcertMax>();
        dial.Button = make("StopButton", o.transform, 0, -3);
        dial.speed = 90;
        dial.minAngle = 60;
        dial.maxAngle = 120;
        dial.hpHealth = 0.25f;
        return o;
    }

    static GameObject chest(Transform prefabs, string name, int variant, GameObject dial)
    {
        var o = make(name, prefabs);
        var body = part(o.AddComponent<ChestBody>(), 80 + 20 * variant, dial);
        var push = o.AddComponent<ForceChest>();
        push.rb = body.rb;
        push.force = 2;
        push.dir1 = new Vector2(1, 1);
        push.dir2 = new Vector2(-1, 1);
        foreach (var (point, y) in new[] { ("NeckPoint", 1), ("pelvisPoint", -1) })
        {
            var p = make(point, o.transform, 0, y, point).transform;
            make(point + "1", p, 1).AddComponent<Rigidbody2D>();
            make(point + "2", p, -1).AddComponent<Rigidbody2D>();
        }
        return o;
    }

    static GameObject limb(Transform prefabs, string name, string point, int variant, GameObject dial)
    {
        var o = make(name, prefabs);
        var body = part(o.AddComponent<Extremity>(), 40 + 20 * variant, dial);
        body.dmg = 1 + variant;
        body.joint = make(point, o.transform, 0, 0, point).AddComponent<HingeJoint2D>();
        if (point.Contains("Arm"))
        {
            var punch = o.AddComponent<ForcePunch>();
            punch.rb = body.rb;
            punch.force = 3;
            punch.dir = new Vector2(point.StartsWith("Right") ? 1 : -1, 0);
            punch.randomInit = true;
        }
        return o;
    }

    /// <summary>What every part has: hp, a body held in place until it breaks, a scream and the dial as its mini-game.</summary>
    static T part<T>(T body, float hp, GameObject dial) where T : BaseBody
    {
        body.hp = hp;
        body.rb = body.gameObject.AddComponent<Rigidbody2D>();
        body.rb.isKinematic = true;
        body.audio = body.gameObject.AddComponent<AudioSource>();
        body.scream = new AudioClip(body.name + "Scream");
        body.miniGame = dial;
        return body;
    }

    static void point(Transform parent, string tag, float x, float y)
    {
        var o = make(tag + (parent.childCount + 1), parent, x, y, tag);
        o.AddComponent<Collider>();
        o.SetActive(false);
    }

    static correctPathLine states(params int[] possible) => new correctPathLine { possibilities = possible.ToList() };
}
