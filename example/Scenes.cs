// The example's two scenes, built in code the way the Unity scenes hold them, with the inspector's settings.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and fills in the component fields that the scripts read.
/// </summary>
public static class Scenes
{
    // The enemies' bullet prefab: the enemies' guns are not part of these scripts, so the host fires it.
    public static MoveBulletEnemy EnemyBullet;

    public static void Register()
    {
        // Index 0 is the menu and index 1 the game. Host.Load looks the builder up in this
        // dictionary, so an index with no entry throws.
        Host.scenes[0] = () => Menu();
        Host.scenes[1] = () => Game();
    }

    // A hit on the target's collider, as the physics engine would report it, at the target's position.
    public static Collision Hit(GameObject target, int contacts = 1) =>
        new Collision(target.GetComponent<Collider>(), Enumerable.Repeat(new ContactPoint { point = target.transform.position, normal = Vector3.up }, contacts).ToArray());

    /// <summary>
    /// Tags the new object and parents it only when a parent is given; otherwise it stays at the
    /// root.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null)
            go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Returns the added component, not the object, so a field can be set on it inline.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    /// <summary>
    /// Deactivates the object and returns it, so inactive objects can be made inline; Host runs no
    /// messages on behaviours whose object is inactive in the hierarchy.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static MainMenuController Menu()
    {
        var ui = Make("MainMenu");
        var menu = ui.AddComponent<MainMenuController>();
        menu.MainMenuPanal = Make("MainMenuPanal");
        menu.ModeSelection = Make("ModeSelection");
        menu.ExitPanal = Make("ExitPanal");
        menu.Loading = Make("Loading");
        menu.playerPanel = Hidden(Make("playerPanel"));
        menu.enviornmentPanel = Hidden(Make("enviornmentPanel"));
        // Eleven slots, one per level, so Program's choice of level must lie between 1 and 11.
        menu.UnLockLevels = new GameObject[11];
        menu.LockLevels = new GameObject[11];
        for (int i = 0; i < 11; i++)
        {
            menu.UnLockLevels[i] = Make("UnLockLevel" + (i + 1), menu.ModeSelection);
            // This Button is the first child of its level entry, the one Program presses through
            // GetChild(0).
            Make<Button>((i + 1).ToString(), menu.UnLockLevels[i]);
            menu.LockLevels[i] = Make("LockLevel" + (i + 1), menu.ModeSelection);
        }
        menu.ModeSprits = new[] { Make<Button>("Mode1", menu.ModeSelection).gameObject, Make<Button>("Mode2", menu.ModeSelection).gameObject };
        menu.unlockPlayers = new Button[3];
        for (int i = 0; i < 3; i++)
        {
            menu.unlockPlayers[i] = Make<Button>("Player" + (i + 1), menu.playerPanel);
            // Player buttons start non-interactive, each with a Lock child.
            menu.unlockPlayers[i].interactable = false;
            Make("Lock", menu.unlockPlayers[i].gameObject);
        }
        // One panel per mode, matching the two entries of ModeSprits.
        ui.AddComponent<ModeController>().Modes = new[] { Make("Mode1Panel"), Make("Mode2Panel") };
        return menu;
    }

    static PlayerManager Game()
    {
        // Prefab takes these out of Host.objects, so they never update and outlive scene loads;
        // both bullet types share the one spark.
        var spark = Host.Prefab(new GameObject("Spark"));
        var bullet = Host.Prefab(new GameObject("PlayerBullet")).AddComponent<MoveBullet>();
        bullet.spark = spark;
        bullet.explosion = Host.Prefab(new GameObject("Explosion"));
        // Kept in a static field so that Program can fire it after the scene is built.
        EnemyBullet = Host.Prefab(new GameObject("EnemyBullet")).AddComponent<MoveBulletEnemy>();
        EnemyBullet.spark = spark;

        // Tagged MainCamera because Program finds the PlayerManager through that tag.
        var camera = Make("Main Camera", null, "MainCamera");
        var pm = camera.AddComponent<PlayerManager>();
        camera.AddComponent<EVP.VehicleCameraController>();
        camera.AddComponent<RCCCarCamera>();
        camera.AddComponent<RCCCarChange>();
        camera.AddComponent<RCCCamManager>();
        camera.AddComponent<RadarSystem>();
        var player = Make("Main Player", null, "Player");
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider>();
        // Each guard fills its own trio of PlayerManager collider fields through the out
        // parameters: guard 01 the unsuffixed fields, then suffixes 1, 2 and 3 in this order.
        pm.maleBodyguard01 = Guard("maleBodyguard01", player, bullet, out pm.PunchCol, out pm.KickCol, out pm.secondKick);
        pm.maleBodyguard02 = Guard("maleBodyguard02", player, bullet, out pm.PunchCol1, out pm.KickCol1, out pm.secondKick1);
        pm.femaleBodyguard01 = Guard("femaleBodyguard01", player, bullet, out pm.PunchCol2, out pm.KickCol2, out pm.secondKick2);
        pm.femaleBodyguard02 = Guard("femaleBodyguard02", player, bullet, out pm.PunchCol3, out pm.KickCol3, out pm.secondKick3);
        pm.Transformer = Make("Transformer");
        pm.Transformer.AddComponent<Animator>();
        Make("TransformerView", pm.Transformer);
        pm.healthbar = Make<Image>("healthbar", Make("Bar", Make("HealthPanel")));
        pm.healthbar2 = Make<Image>("healthbar2", Make("Bar2", Make("HealthPanel2")));
        pm.Kick = Make<Button>("Kick");
        pm.jump = Make<Button>("jump");
        pm.Punch = Make<Button>("Punch");
        pm.flyModeEnter = Make<Button>("flyModeEnter");
        // The fly-exit, up and down buttons start on hidden objects.
        pm.flyModeExit = Hidden(Make("flyModeExit")).AddComponent<Button>();
        pm.upButton = Hidden(Make("upButton")).AddComponent<Button>();
        pm.downButton = Hidden(Make("downButton")).AddComponent<Button>();
        pm.hand = Make("hand");
        pm.CarControl = Make("CarControl");
        pm.RobotControl = Make("RobotControl");
        pm.carSittingButton = Make("carSittingButton");
        pm.easyJoystick = Make<EasyJoystick>("Joystick");
        pm.coinCountText = Make<Text>("CoinCount");

        // One enemy on foot and one car, both counted into LevelTargetCount when their Start runs.
        Enemy("Enemy", false);
        Enemy("EnemyCar", true);
        var traffic = Make("TrafficCar", null, "TrafficVehicals");
        traffic.AddComponent<BoxCollider>();
        traffic.AddComponent<TrafficDetection>().Fire = Hidden(Make("Fire", traffic));
        traffic.AddComponent<hoMove>();
        traffic.AddComponent<TyerRotation>().Tyres = new[] { Make("Tyre", traffic).transform };
        var receiver = Make("PizzaReceiver");
        receiver.AddComponent<MeshRenderer>();
        receiver.AddComponent<SphereCollider>();
        receiver.AddComponent<MapMarker>();
        receiver.AddComponent<PizzaReceiver>();
        // The drop point sits at (40, 0, 25).
        Make("DropPoint", receiver).transform.position = new Vector3(40, 0, 25);

        var dog = Make("Dog");
        // The dog carries a second material beside the renderer's FirstDog, plus two clips: Jump
        // lasting 1 s and idle lasting 2 s.
        dog.AddComponent<PlayeManager>().SecondDog = new Material { name = "SecondDog" };
        var animation = dog.AddComponent<Animation>();
        animation.AddClip(new AnimationClip { length = 1 }, "Jump");
        animation.AddClip(new AnimationClip { length = 2 }, "idle");
        dog.AddComponent<CharacterController>();
        Make<SkinnedMeshRenderer>("polySurface1", dog).material = new Material { name = "FirstDog" };
        // Target order is dog at index 0, side view at 1 and top view at 2, matching ChangeTarget0
        // to ChangeTarget2.
        camera.AddComponent<CameraTargetChanger>().Targets = new[] { dog.transform, Make("DogSideView", dog).transform, Make("DogTopView", dog).transform };

        var objects = Make<ObjectController>("ObjectController");
        objects.objToActivate = new[] { Hidden(Make("Signboard")) };
        objects.objToDeactivate = new[] { Make("Barrier") };
        Make<BoxCollider>("WashZone").gameObject.AddComponent<OnTriggerL4>();
        var path = Make<PathShow>("Path").gameObject;
        // Three waypoints along x, at 0, 10 and 20.
        for (int i = 0; i < 3; i++)
            Make("Waypoint" + i, path).transform.position = new Vector3(i * 10, 0, 0);
        return pm;
    }

    /// <summary>
    /// Makes a guard as a child of the player, tagged Player, whose RobotController holds the
    /// bullet prefab; its punch, kick and second-kick child colliders are handed back through the
    /// out parameters.
    /// </summary>
    static GameObject Guard(string name, GameObject player, MoveBullet bullet, out GameObject punch, out GameObject kick, out GameObject secondKick)
    {
        var guard = Make(name, player, "Player");
        guard.AddComponent<Animator>();
        guard.AddComponent<CharacterController>();
        guard.AddComponent<RobotController>().bullet = bullet;
        punch = Make<BoxCollider>("PunchCol", guard).gameObject;
        kick = Make<BoxCollider>("KickCol", guard).gameObject;
        secondKick = Make<BoxCollider>("secondKick", guard).gameObject;
        // The chained assignment turns all three colliders off.
        punch.GetComponent<BoxCollider>().enabled = kick.GetComponent<BoxCollider>().enabled = secondKick.GetComponent<BoxCollider>().enabled = false;
        return guard;
    }

    static void Enemy(string name, bool isCar)
    {
        var enemy = Make(name, null, "Enemy");
        // Both enemies start at the same point, (0, 0, 20).
        enemy.transform.position = new Vector3(0, 0, 20);
        enemy.AddComponent<BoxCollider>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<EnemyHealthController>().IsCar = isCar;
    }
}
