using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the game's scenes hold, built out of the real scripts as the Unity scenes would hold them
/// (the scene files themselves are not here): the sign-in screen, the rank and level menu ("Intro"),
/// and the shooting range that every level scene loads.
/// </summary>
public static class Scenes
{
    /// <summary>The parts of a range that the player uses and the screen shows.</summary>
    public class Range
    {
        public GameObject Player;
        public FireArrow Bow;
        public RangeArcherShooting Shooting;
        public GetNewArrows Quiver;
        public FindTargetCone3 Cone;
        /// <summary>The arrow's scorer: its texts are the range's score board.</summary>
        public RangeHitSpot Score;
        public RangeSceneManager Progress;
    }

    static readonly string[] Levels =
    {
        "NoviceLevel1", "NoviceLevel2", "NoviceLevel3", "ArcherLevel1", "ArcherLevel2", "ArcherLevel3",
        "MasterLevel1", "MasterLevel2", "MasterLevel3",
    };

    public static Range Current { get; private set; }

    /// <summary>Tells the host what to build when a scene is loaded.</summary>
    public static void Register()
    {
        Host.Scenes["SignIn"] = () => Host.Make<MyNewKB_05>("SignIn");
        Host.Scenes["Intro"] = () => Menu();
        foreach (var level in Levels) Host.Scenes[level] = () => Current = Level();
    }

    public static RangeGameManager Menu()
    {
        var menu = Host.Make<RangeGameManager>("Menu");
        foreach (var label in new[] { menu.PlayingRank, menu.Level1RangeText, menu.Level2RangeText, menu.Level3RangeText })
            label.AddComponent<Text>();
        return menu;
    }

    /// <summary>
    /// The archer faces four targets placed by CreateTargets, the first one 40 yards ahead inside the
    /// archer's cone; the arrow is a prefab that FireArrow copies at the launcher.
    /// </summary>
    public static Range Level()
    {
        var range = new Range { Player = new GameObject("Archer") { tag = "Player" } };
        range.Player.transform.position = new Vector3(500, 100, 1260);
        range.Player.AddComponent<Rigidbody>().useGravity = false;
        var launcher = Part(range.Player, "Launcher", new Vector3(0, 0.9f, 1));
        var cone = Part(range.Player, "ConeCollider", Vector3.zero);
        Box(cone, new Vector3(0, 0, 20), new Vector3(4, 4, 44), true);
        var quiver = Part(range.Player, "ArrowCollider", Vector3.zero);
        Box(quiver, Vector3.zero, Vector3.one, true);

        var arrow = Host.Prefab("Arrow");
        arrow.AddComponent<Rigidbody>().useGravity = false;
        Box(arrow, Vector3.zero, new Vector3(0.05f, 1, 0.05f), false);
        range.Score = arrow.AddComponent<RangeHitSpot>();
        range.Score.player = range.Player;
        Host.Fill(range.Score);
        arrow.AddComponent<Collision3>();
        arrow.AddComponent<ParticleBehavior3>();
        arrow.AddComponent<StickToMe2>();

        var target = Host.Prefab("Target");
        target.tag = "target";
        Box(target, Vector3.zero, new Vector3(1, 4, 1), false);
        Host.Make<CreateTargets>("Targets", c => c.Target = target);

        range.Cone = Host.Fill(cone.AddComponent<FindTargetCone3>());
        range.Quiver = Host.Fill(quiver.AddComponent<GetNewArrows>());
        range.Shooting = range.Player.AddComponent<RangeArcherShooting>();
        range.Shooting.player = range.Player;
        range.Shooting.FindArrowCollider = quiver;
        range.Shooting.GetArrowTimer = 0.2f;
        Host.Fill(range.Shooting);
        range.Bow = range.Player.AddComponent<FireArrow>();
        range.Bow.Projectile = arrow;
        range.Bow.launcher = launcher;
        range.Bow.Archer = range.Player;
        range.Bow.FindArrowCollider = quiver;
        range.Bow.SetShotDelay = 0.5f;
        range.Bow.prefabThrowingForce = 5000;
        Host.Fill(range.Bow);
        range.Progress = Host.Make<RangeSceneManager>("LevelManager");
        return range;
    }

    static GameObject Part(GameObject parent, string name, Vector3 localPosition)
    {
        var part = new GameObject(name);
        part.transform.SetParent(parent.transform, false);
        part.transform.localPosition = localPosition;
        return part;
    }

    public static BoxCollider Box(GameObject on, Vector3 center, Vector3 size, bool isTrigger)
    {
        var box = on.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = isTrigger;
        return box;
    }
}
