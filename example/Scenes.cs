// The example host's scenes, built in code as the engine's scene files would hold them (no art):
// "Main UI", "InGame UI" and "Prototype".
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the example host's three scenes in code by creating GameObjects, adding the game's
/// scripts and filling their public fields by hand. Register stores each builder in Runner.Scenes
/// under the name that Runner.Load is given. The builders share small helpers: Make names, places,
/// tags and parents an object, and Click hooks a new Button to a method. Units, dragons, bullets
/// and damage texts are passed through Runner.Prefab and serve as templates for Instantiate, while
/// everything else is built straight into the scene.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Runner.Scenes["Main UI"] = MainUI;
        Runner.Scenes["InGame UI"] = InGame;
        Runner.Scenes["Prototype"] = Prototype;
    }

    static void MainUI()
    {
        GameObject canvas = Make("Canvas");
        SceneChange start = Make("StartButton", canvas).AddComponent<SceneChange>();
        Click(start.gameObject, start.SceneGameStart);
        GameOver quit = Make("QuitButton", canvas).AddComponent<GameOver>();
        Click(quit.gameObject, quit.gameOver);
    }

    /// <summary>
    /// A square map: the blue base at (0, 0), the red base at (200, 200); the top lane turns at
    /// (0, 200), the bottom lane at (200, 0), the mid lane runs between the bases. Each side's cannon
    /// stands before its building, where the lanes meet, and its dragon spawn off the map's corner.
    /// </summary>
    static void InGame()
    {
        GameObject canvas = Make("Canvas");
        GameControler game = canvas.AddComponent<GameControler>();
        GameObject main = Make("MainPanel", canvas);
        game.MainPanel = main;
        game.timeText = Label("timeText", main);
        game.BmoneyText = Label("BmoneyText", main);
        game.RmoneyText = Label("RmoneyText", main);
        game.BMessageText = Label("BMessageText", main);
        game.RMessageText = Label("RMessageText", main);
        game.BCameraText = Label("BCameraText", main);
        game.RCameraText = Label("RCameraText", main);
        // These two lane labels go only to the LaneButtons, not to GameControler.
        Text blueLane = Label("BStateMessage", main), redLane = Label("RStateMessage", main);

        GameObject result = Make("ResultPanel", canvas);
        // The result panel starts hidden, so its buttons cannot be clicked until the game shows
        // it, because Find skips inactive objects.
        result.SetActive(false);
        game.ResultPanel = result;
        game.BResultText = Label("BResultText", result);
        game.RResultText = Label("RResultText", result);
        SceneChange menu = Make("MainMenuButton", result).AddComponent<SceneChange>();
        Click(menu.gameObject, menu.GoMainMenu);
        GameOver quit = Make("QuitButton", result).AddComponent<GameOver>();
        Click(quit.gameObject, quit.gameOver);

        GameObject damageText = DamageText();
        // Both sides share one damage-text prefab. Each array is ordered Mouse, Shooter, Guardian,
        // and the spawner and shop loops below pair that order with kinds.
        Knight[] blue = Units("Blue", "Team1", damageText), red = Units("Red", "Team2", damageText);

        GameObject blueWay = Make("BWayPoints"), redWay = Make("RWayPoints");
        for (int k = 1; k <= 4; k++)
        {
            // o is the sideways offset of track k: k = 1..4 gives -6, -2, 2, 6, so each lane has
            // four parallel tracks 4 apart. For k = 1 the top lane runs (-6, 100), (-6, 200),
            // (100, 194), and mid runs (61, 73), (127, 139), across the diagonal.
            float o = (k - 2.5f) * 4;
            Vector3 t1 = At(o, 100), t2 = At(o, 200), t3 = At(100, 200 + o), b1 = At(100, o), b2 = At(200, o), b3 = At(200 + o, 100), m1 = At(67 + o, 67 - o), m2 = At(133 + o, 133 - o);
            WayPoints(blueWay, k, t1, t2, t3, b1, b2, b3, m1, m2);
            // Red walks the same points in reverse, starting from its own end of each lane.
            WayPoints(redWay, k, t3, t2, t1, b3, b2, b1, m2, m1);
        }
        // Each side's LastPoint sits on the other side's base.
        Make("LastPoint", blueWay, At(200, 200));
        Make("ExtWayPoint", blueWay, At(-35, 35));
        Make("LastPoint", redWay, At(0, 0));
        Make("ExtWayPoint", redWay, At(235, 165));
        game.BDragonSpawn = Make("BDragonSpawn", null, At(-60, 60)).transform;
        game.RDragonSpawn = Make("RDragonSpawn", null, At(260, 140)).transform;
        // Dragon1 is the red-tagged dragon and Dragon2 the blue one.
        game.Dragon1 = Dragon("Team2");
        game.Dragon2 = Dragon("Team1");

        // The bases get 1500 HP and the cannons 150; both kinds have CannonHP, so Program prints
        // their HP.
        Structure("Blue_Buildingcannon", "Team1", At(0, 0), 1500);
        Structure("Red_Buildingcannon", "Team2", At(200, 200), 1500);
        Cannon blueCannon = Structure("Blue_cannon", "Team1", At(20, 20), 150).AddComponent<Cannon>();
        Cannon redCannon = Structure("Red_cannon", "Team2", At(180, 180), 150).AddComponent<Cannon>();
        blueCannon.Damage = redCannon.Damage = 8;
        blueCannon.Range = redCannon.Range = 25;

        // The order top, mid, bot, extra matters: SpawnButton reads indexes 0 to 3 as those
        // points.
        Transform[] blueSpawn = { Make("BTopSpawn", null, At(0, 15)).transform, Make("BMidSpawn", null, At(12, 12)).transform, Make("BBotSpawn", null, At(15, 0)).transform, Make("BExtSpawn", null, At(-10, 10)).transform };
        Transform[] redSpawn = { Make("RTopSpawn", null, At(185, 200)).transform, Make("RMidSpawn", null, At(188, 188)).transform, Make("RBotSpawn", null, At(200, 185)).transform, Make("RExtSpawn", null, At(210, 190)).transform };
        // Indexes 0 to 2 hold blue Knight, Shooter and Guardian, and 3 to 5 the red ones; Lane
        // reads them in that order.
        Spawner[] spawners = new Spawner[6];
        string[] kinds = { "Knight", "Shooter", "Guardian" };
        for (int i = 0; i < 3; i++)
        {
            // With click false, no Button is added, so a "click" on a blue spawn button reports no
            // button; only the red ones respond.
            spawners[i] = SpawnButton(kinds[i] + "Button", main, blue[i], Spawner.BLUE, blueSpawn, false);
            spawners[i + 3] = SpawnButton("R" + kinds[i] + "Button", main, red[i], Spawner.RED, redSpawn, true);
        }
        LaneButtons top = Lane("TopButton", main, spawners, blueLane, redLane);
        Click(top.gameObject, top.setTop);
        LaneButtons mid = Lane("MidButton", main, spawners, blueLane, redLane);
        Click(mid.gameObject, mid.setMid);
        LaneButtons bot = Lane("BotButton", main, spawners, blueLane, redLane);
        Click(bot.gameObject, bot.setBot);
        LaneButtons ext = Lane("ExtButton", main, spawners, blueLane, redLane);
        Click(ext.gameObject, ext.setExtra);
        // The extra-lane button starts hidden. GameControler receives its Button, while the other
        // three lanes are passed as LaneButtons.
        ext.gameObject.SetActive(false);
        game.TopButton = top;
        game.MidButton = mid;
        game.BotButton = bot;
        game.ExtraButton = ext.GetComponent<Button>();

        Keyboard keyboard = Make("Keyboard", canvas).AddComponent<Keyboard>();
        keyboard.mainPanel = main;
        // The shop panel starts hidden; Keyboard holds both panels.
        keyboard.shopanel = Make("ShopPanel", canvas);
        keyboard.shopanel.SetActive(false);
        game.shopMoneyText = Label("shopMoneyText", keyboard.shopanel);
        for (int i = 0; i < 3; i++)
        {
            // As with spawners, only the red upgrade buttons get a Button.
            Upgrades(kinds[i], keyboard.shopanel, blue[i], false);
            Upgrades("R" + kinds[i], keyboard.shopanel, red[i], true);
        }

        // Both cameras start at the same point, high above the map.
        Make("BCamera", null, new Vector3(92, 977, 93)).AddComponent<BCameraControler>();
        Make("RCamera", null, new Vector3(92, 977, 93)).AddComponent<RCameraControler>();
    }

    /// <summary>
    /// A route with a walker of each tag, a castle at its end and a tower beside it, and a small
    /// fight of the single-kind unit scripts near its start.
    /// </summary>
    static void Prototype()
    {
        GameObject route = Make("Way");
        Make("Point0", route, At(0, 0));
        Make("Point1", route, At(40, 0));
        Make("Point2", route, At(40, 40));
        // The points are created before Way is added, because AddComponent sends Awake straight
        // away, and way.points is read just below.
        Way way = route.AddComponent<Way>();
        // Monster pays a death to the Canvas's GameControler; the prototype has no match screen, so
        // it stays disabled and is only paid.
        Make("Canvas").AddComponent<GameControler>().enabled = false;
        Walker("EnemyBug", "enemyBug", At(-5, 0), way);
        Walker("Enemy", "enemy", At(-15, 0), way);
        Collider(Make("Castle", null, At(40, 40)), 2).AddComponent<Castle>();

        // The bullet and its impact are templates. Tower copies the bullet with Instantiate, and
        // the copy gets its LookAtBul child along with it.
        GameObject bullet = Runner.Prefab(Collider(Make("Bullet"), 0.5f));
        bulletTower shot = bullet.AddComponent<bulletTower>();
        shot.Speed = 30;
        shot.LookAtBul = Make("LookAtBul", bullet).transform;
        shot.impactParticle = Runner.Prefab(Make("BulletImpact"));
        Tower tower = Make("Tower", null, At(20, 8)).AddComponent<Tower>();
        tower.bullet = shot;
        tower.fFireTime = 0.5f;
        // The trigger sphere, of radius 12, is a child of the tower, so it moves with it.
        Collider(Make("TowerTrigger", tower.gameObject, At(20, 8)), 12).AddComponent<TowerTrigger>().twr = tower;

        GameObject damageText = DamageText();
        // Fighter is called without brain here, so the Knight it adds stays disabled and the
        // script added after it drives the unit.
        MOUSEKNIGHT mouse = Fighter("Mouse", "Team1", At(4, -18), 100, damageText).AddComponent<MOUSEKNIGHT>();
        mouse.Damage = 10;
        mouse.Range = 3;
        mouse.DetectRange = 15;
        Soldier soldier = Fighter("Shooter", "Team1", At(-4, -18), 100, damageText).AddComponent<Soldier>();
        soldier.Damage = 15;
        soldier.Range = 8;
        soldier.DetectRange = 15;
        Knight2 knight = Fighter("Mouse2", "Team1", At(-30, -30), 100, damageText).AddComponent<Knight2>();
        knight.Damage = 5;
        knight.Range = 3;
        knight.DetectRange = 15;
        // Knight2 is given the route's points directly, before any frame runs.
        knight.setInitialState(way.points);
        Tanker tanker = Fighter("Guardian", "Team2", At(0, -12), 300, damageText).AddComponent<Tanker>();
        tanker.Damage = 20;
        tanker.Range = 3;
        tanker.DetectRange = 15;
    }

    /// <summary>
    /// Map coordinates go on the ground plane: the second value becomes z and y stays 0.
    /// </summary>
    static Vector3 At(float x, float z) => new Vector3(x, 0, z);

    static GameObject Make(string name, GameObject parent = null, Vector3 position = default, string tag = "Untagged")
    {
        // The position is set before parenting. Because the parent setter keeps the world
        // position, the given value is the object's world position.
        var g = new GameObject(name) { tag = tag };
        g.transform.position = position;
        // The Object bool conversion makes both null and destroyed parents leave the object at the
        // root.
        if (parent) g.transform.parent = parent.transform;
        return g;
    }

    static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    static void Click(GameObject g, Action call) => g.AddComponent<Button>().onClick.AddListener(call);

    static GameObject Collider(GameObject g, float radius)
    {
        g.AddComponent<SphereCollider>().radius = radius;
        return g;
    }

    static GameObject DamageText()
    {
        GameObject text = Runner.Prefab(Make("DamageText"));
        text.AddComponent<Text>();
        return text;
    }

    static GameObject HPBar(GameObject owner)
    {
        // The bar sits 4 above its owner and, as a child, moves with it.
        GameObject bar = Make("HPBar", owner, owner.transform.position + new Vector3(0, 4, 0));
        bar.AddComponent<Image>();
        return bar;
    }

    /// <summary>
    /// A unit's body: Animator, Knight (through which Monster plays death; disabled where another
    /// script drives the unit) and Monster.
    /// </summary>
    static GameObject Fighter(string name, string tag, Vector3 position, float hp, GameObject damageText, bool brain = false)
    {
        GameObject g = Make(name, null, position, tag);
        Animator anim = g.AddComponent<Animator>();
        Knight knight = g.AddComponent<Knight>();
        knight.anim = anim;
        // brain false leaves the Knight on the object only so that Monster can play death through
        // it.
        knight.enabled = brain;
        Monster monster = g.AddComponent<Monster>();
        // All three HP fields start equal.
        monster.HPinit = monster.HP = monster.StartHP = hp;
        monster.anim = anim;
        monster.DamageText = damageText;
        monster.TextPos = Make("TextPos", g, position + new Vector3(0, 3, 0));
        monster.HPBar = HPBar(g);
        return g;
    }

    /// <summary>
    /// A side's Mouse, Shooter and Guardian prefabs, with the same stats for both sides.
    /// </summary>
    static Knight[] Units(string side, string tag, GameObject damageText) => new[]
    {
        Unit(side + "Mouse", tag, 5, 100, 10, damageText),
        Unit(side + "Shooter", tag, 10, 60, 20, damageText),
        Unit(side + "Guardian", tag, 3, 250, 8, damageText)
    };

    static Knight Unit(string name, string tag, int damage, float hp, int range, GameObject damageText)
    {
        // The prefab is built at the origin. Instantiate moves its whole hierarchy by the spawn
        // position minus the source position, so the HP bar at (0, 4, 0) lands at (15, 4, 0) for a
        // unit spawned at (15, 0, 0).
        Knight knight = Runner.Prefab(Fighter(name, tag, default, hp, damageText, true)).GetComponent<Knight>();
        // Dinit and Damage both start at the given damage.
        knight.Dinit = knight.Damage = damage;
        knight.Range = range;
        knight.RangeConnon = 15;
        knight.RangeBuilding = 20;
        knight.DetectRange = 30;
        return knight;
    }

    static GameObject Structure(string name, string tag, Vector3 position, float hp)
    {
        GameObject g = Make(name, null, position, tag);
        CannonHP health = g.AddComponent<CannonHP>();
        health.StartHP = health.HP = hp;
        health.HPBar = HPBar(g);
        return g;
    }

    static GameObject Dragon(string tag)
    {
        // A dragon is a structure with 400 HP made into a template, which gives it the CannonHP
        // and HP bar that Program prints.
        GameObject g = Runner.Prefab(Structure("Albinocannon", tag, default, 400));
        AlbinoMove dragon = g.AddComponent<AlbinoMove>();
        dragon.anim = g.AddComponent<Animator>();
        dragon.Damage = 20;
        dragon.Range = 20;
        dragon.DetectRange = 40;
        return g;
    }

    static void WayPoints(GameObject root, int k, params Vector3[] points)
    {
        // For k = 2 the first name becomes "TopWayPoint (21)".
        string[] names = { "TopWayPoint ({0}1)", "TopWayPoint ({0}2)", "TopWayPoint ({0}3)", "BotWayPoint ({0}1)", "BotWayPoint ({0}2)", "BotWayPoint ({0}3)", "MidWayPoint ({0}1)", "MidWayPoint ({0}2)" };
        // The points must come in the order of the names: top 1 to 3, bottom 1 to 3, then mid 1 to
        // 2.
        for (int i = 0; i < names.Length; i++) Make(string.Format(names[i], k), root, points[i]);
    }

    static Spawner SpawnButton(string name, GameObject parent, Knight unit, int team, Transform[] points, bool click)
    {
        Spawner spawner = Make(name, parent).AddComponent<Spawner>();
        spawner.enemyPrefab = unit;
        spawner.Team = team;
        spawner.topSpawnPoint = points[0];
        spawner.midSpawnPoint = points[1];
        spawner.botSpawnPoint = points[2];
        spawner.extraSpawnPoint = points[3];
        if (click) Click(spawner.gameObject, spawner.SpawnEnemy);
        return spawner;
    }

    static LaneButtons Lane(string name, GameObject parent, Spawner[] spawners, Text blue, Text red)
    {
        LaneButtons lane = Make(name, parent).AddComponent<LaneButtons>();
        lane.BKnightSpawner = spawners[0];
        lane.BShooterSpawner = spawners[1];
        lane.BGuardianSpawner = spawners[2];
        lane.RKnightSpawner = spawners[3];
        lane.RShooterSpawner = spawners[4];
        lane.RGuardianSpawner = spawners[5];
        lane.BStateMessage = blue;
        lane.RStateMessage = red;
        return lane;
    }

    static void Upgrades(string kind, GameObject shop, Knight unit, bool click)
    {
        ShopActivity attack = Make(kind + "AttackButton", shop).AddComponent<ShopActivity>();
        ShopActivity defense = Make(kind + "DefenseButton", shop).AddComponent<ShopActivity>();
        // Both upgrade buttons refer to the same unit prefab.
        attack.OriUnit = defense.OriUnit = unit;
        if (click)
        {
            Click(attack.gameObject, attack.DamageUp);
            Click(defense.gameObject, defense.HPUp);
        }
    }

    static void Walker(string name, string tag, Vector3 position, Way way)
    {
        // Walkers get a collider of radius 1, and all of them share the route's points array.
        MoveToWayPoints walker = Collider(Make(name, null, position, tag), 1).AddComponent<MoveToWayPoints>();
        walker.Speed = 4;
        walker.waypoints = way.points;
    }
}
