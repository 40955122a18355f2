using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
    /// <summary>
    /// Copies the object that carries the given component at the origin with no rotation, so its
    /// forward is +z, and returns the copy's GameObject rather than the component.
    /// </summary>
    static GameObject Shoot(MonoBehaviour prefab) => Object.Instantiate(prefab, Vector3.zero, Quaternion.identity).gameObject;

    /// <summary>
    /// The player bullet prefab is read from the RobotController on maleBodyguard01, so this works
    /// whichever guard is active.
    /// </summary>
    static MonoBehaviour PlayerBullet(PlayerManager pm) => pm.maleBodyguard01.GetComponent<RobotController>().bullet;

    static bool On(GameObject collider) => collider.GetComponent<BoxCollider>().enabled;

    /// <summary>
    /// These are all twelve attack colliders, three per guard. The result is true if any of their
    /// BoxColliders is still enabled.
    /// </summary>
    static bool AnyAttackCollider(PlayerManager pm) => new[] { pm.PunchCol, pm.KickCol, pm.secondKick, pm.PunchCol1, pm.KickCol1, pm.secondKick1,
        pm.PunchCol2, pm.KickCol2, pm.secondKick2, pm.PunchCol3, pm.KickCol3, pm.secondKick3 }.Any(On);

    /// <summary>
    /// Player numbers 0 to 3 each activate exactly one guard, which becomes PlayerManager.Target.
    /// Guards 1 and 2 show the first health bar's grandparent, and guards 0 and 3 show the second
    /// one instead.
    /// </summary>
    [Theory]
    [InlineData(0, "maleBodyguard01", false)]
    [InlineData(1, "maleBodyguard02", true)]
    [InlineData(2, "femaleBodyguard01", true)]
    [InlineData(3, "femaleBodyguard02", false)]
    public void GameStart(int playerNo, string guard, bool firstHealthbar)
    {
        // The coins are preset before the scene is built, so the coin text must read them at start
        // and show "250".
        PlayerPrefs.SetInt("Coins", 250);
        var pm = Game(playerNo);
        var target = PlayerManager.Target.transform;
        Assert.Single(new[] { pm.maleBodyguard01, pm.maleBodyguard02, pm.femaleBodyguard01, pm.femaleBodyguard02 }, g => g.activeSelf);
        Assert.Equal(guard, target.name);
        Assert.True(pm.easyJoystick.XAxisTransform == target && pm.easyJoystick.YAxisTransform == target && !pm.easyJoystick.enableXaxis);
        Assert.Equal(firstHealthbar, pm.healthbar.transform.parent.parent.gameObject.activeSelf);
        Assert.NotEqual(firstHealthbar, pm.healthbar2.transform.parent.parent.gameObject.activeSelf);
        Assert.False(pm.RobotControl.activeSelf || pm.Transformer.activeSelf);
        Assert.Equal(GlobalGameHandler.GameState.GameStart, GlobalGameHandler.gameState);
        Assert.Equal("250", pm.coinCountText.text);
        // The hand object appears by 9.8 seconds of Steps and is hidden again within the next 0.4.
        Steps(9.8f);
        Assert.True(pm.hand.activeSelf);
        Steps(0.4f);
        Assert.False(pm.hand.activeSelf);
    }

    [Fact]
    public void HealthAndLevelEnd()
    {
        var pm = Game();
        // A damage_player of 50 fills both bars to 0.5, so a bar's fill tracks damage_player out
        // of 100.
        GlobalGameHandler.damage_player = 50;
        Host.Step();
        Assert.Equal((0.5f, 0.5f), (pm.healthbar.fillAmount, pm.healthbar2.fillAmount));
        GlobalGameHandler.damage_player = 0;
        // At 0 the main player plays DeathBack. LevelOverFlag is raised between 2.8 and 3.2
        // seconds later.
        Host.Step();
        Assert.Equal("DeathBack", GameObject.Find("Main Player").GetComponent<Animator>().state);
        Steps(2.8f);
        Assert.False(GlobalGameHandler.LevelOverFlag);
        Steps(0.4f);
        Assert.True(GlobalGameHandler.LevelOverFlag);
        // After the flag is cleared by hand it stays clear for 3.5 more seconds, which shows the
        // level-over step runs once per death.
        GlobalGameHandler.LevelOverFlag = false;
        Steps(3.5f);
        Assert.False(GlobalGameHandler.LevelOverFlag);
    }

    [Fact]
    public void DeathInACarAndLevelSuccessComeOnce()
    {
        Game();
        var car = new GameObject("Car");
        // The wreck is an inactive child of the car the player sits in. When the player dies
        // inside that car, the wreck is switched on.
        var wreck = new GameObject("Wreck");
        wreck.transform.parent = car.transform;
        wreck.SetActive(false);
        BuutonFunctionHandler.CarObject = car;
        GlobalGameHandler.damage_player = 0;
        Host.Step();
        Assert.True(wreck.activeSelf);

        // The next Game call rebuilds the scene. Setting damage_player to 100 and LevelTargetCount
        // to 0 beforehand checks that the scene sets its own target count, which the two OnFire
        // kills then bring down.
        GlobalGameHandler.damage_player = 100;
        GlobalGameHandler.LevelTargetCount = 0;
        Game();
        GameObject.Find("Enemy").GetComponent<EnemyHealthController>().OnFire();
        GameObject.Find("EnemyCar").GetComponent<EnemyHealthController>().OnFire();
        Steps(2.8f);
        Assert.False(GlobalGameHandler.LevelSuccessFlag);
        Steps(0.4f);
        Assert.True(GlobalGameHandler.LevelSuccessFlag);
        // Both flags are cleared by hand, and neither returns in the next 4 seconds, so success is
        // raised only once.
        GlobalGameHandler.LevelSuccessFlag = GlobalGameHandler.LevelOverFlag = false;
        Steps(4);
        Assert.False(GlobalGameHandler.LevelSuccessFlag || GlobalGameHandler.LevelOverFlag);
    }

    [Fact]
    public void Attacks()
    {
        var pm = Game();
        // RobotKick(0) plays Kick on guard 0 and locks the Kick, Punch and jump buttons. By 0.3
        // seconds both kick colliders are on. The buttons are still locked at 0.7 and are free
        // again by 0.9, with every attack collider off.
        pm.RobotKick(0);
        Assert.Equal("Kick", PlayerManager.Target.GetComponent<Animator>().state);
        Assert.False(pm.Kick.interactable || pm.Punch.interactable || pm.jump.interactable);
        Steps(0.3f);
        Assert.True(On(pm.KickCol) && On(pm.KickCol3));
        Steps(0.4f);
        Assert.False(pm.Kick.interactable);
        Steps(0.2f);
        Assert.True(pm.Kick.interactable && pm.Punch.interactable && pm.jump.interactable);
        Assert.False(AnyAttackCollider(pm));
    }

    [Fact]
    public void EachMoveGivesTheButtonsAndCollidersBack()
    {
        var pm = Game(1);
        var guard = PlayerManager.Target;
        // The punch move clears isAttackedDoneOnce, so a new move starts a fresh attack.
        GlobalGameHandler.isAttackedDoneOnce = true;
        pm.RobotKick(1);
        Assert.Equal("Punch", guard.GetComponent<Animator>().state);
        Assert.False(GlobalGameHandler.isAttackedDoneOnce);
        Steps(0.3f);
        Assert.True(On(pm.PunchCol1));
        Steps(0.3f);
        Assert.True(pm.Kick.interactable && !On(pm.PunchCol1));

        // The jump disables the CharacterController and moves the guard straight to ground plus
        // (0, 10, 0.05). After 1.4 seconds the guard is more than 20 above the start and jump is
        // still locked. By 1.6 seconds the controller, the button and IsJump are back.
        var ground = guard.transform.position;
        pm.RobotKick(2);
        Assert.False(guard.GetComponent<CharacterController>().enabled);
        Assert.Equal(ground + new Vector3(0, 10, 0.05f), guard.transform.position);
        Assert.True(PlayerManager.IsJump && On(pm.secondKick2));
        Assert.Equal("Attack", guard.GetComponent<Animator>().state);
        Steps(1.4f);
        Assert.False(pm.jump.interactable);
        Assert.True(guard.transform.position.y > ground.y + 20);
        Steps(0.2f);
        Assert.True(pm.jump.interactable && guard.GetComponent<CharacterController>().enabled);
        Assert.False(PlayerManager.IsJump || AnyAttackCollider(pm));

        // The special move spawns exactly one player bullet. For guard 1 it is PunchCol, from
        // guard 0's set, that turns on by 0.9 seconds.
        pm.RobotKick(3);
        Assert.True(GlobalGameHandler.isSpecialAttackNinja);
        Assert.Equal(1, Count("PlayerBullet(Clone)"));
        Steps(0.9f);
        Assert.True(On(pm.PunchCol));
        Steps(0.4f);
        Assert.True(pm.Punch.interactable && !AnyAttackCollider(pm));
    }

    [Fact]
    public void RobotTransformation()
    {
        var pm = Game();
        var camera = pm.GetComponent<EVP.VehicleCameraController>();
        // The target faces yaw 90, which maps +x to -z. The Transformer is expected to keep that
        // yaw and point its forward down -y, as Quaternion.Euler(new Vector3(90, 90, 0)) would.
        // The 3 is the number of decimals compared.
        PlayerManager.Target.transform.position = new Vector3(3, 0, 4);
        PlayerManager.Target.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        pm.RobotTransformation();
        Assert.True(pm.Transformer.activeSelf);
        Assert.Equal(new Vector3(3, 0, 4), pm.Transformer.transform.position);
        Assert.Equal(-1, (pm.Transformer.transform.rotation * new Vector3(1, 0, 0)).z, 3);
        Assert.Equal(-1, pm.Transformer.transform.forward.y, 3);
        Assert.False(pm.RobotControl.activeSelf || pm.CarControl.activeSelf);
        Assert.Same(pm.Transformer, PlayerManager.Target);
        // During the transformation the camera follows the Transformer's first child. By 8.5
        // seconds control passes to the robot, and the camera and radar both follow the new
        // Target.
        Assert.Same(pm.Transformer.transform.GetChild(0), camera.target);
        Steps(2.1f);
        Assert.Equal("Transformation", pm.Transformer.GetComponent<Animator>().state);
        Steps(6.4f);
        Assert.True(pm.RobotControl.activeSelf && !pm.Transformer.activeSelf);
        Assert.Same(PlayerManager.Target.transform, camera.target);
        Assert.Same(PlayerManager.Target, pm.GetComponent<RadarSystem>().Player);
    }

    [Fact]
    public void TKeyTogglesBetweenCarAndRobot()
    {
        var pm = Game();
        // Host.Press also runs one frame, so the T key is seen for that frame only.
        Host.Press(KeyCode.T);
        Steps(8.4f);
        Assert.True(pm.RobotControl.activeSelf);
        // The radar player is cleared so the next assertion proves the car-to-robot toggle sets it
        // again.
        pm.GetComponent<RadarSystem>().Player = null;
        Host.Press(KeyCode.T);
        Steps(2.1f);
        // Going the other way plays Transformation1 instead of Transformation and ends with
        // CarControl active.
        Assert.Equal("Transformation1", pm.Transformer.GetComponent<Animator>().state);
        Steps(6.4f);
        Assert.True(pm.CarControl.activeSelf && pm.GetComponent<RadarSystem>().Player == PlayerManager.Target);
        Assert.False(pm.RobotControl.activeSelf || pm.Transformer.activeSelf);
    }

    [Fact]
    public void FlyMode()
    {
        var pm = Game();
        var target = PlayerManager.Target.transform;
        pm.FlyController(0);
        Assert.Equal("Fly", PlayerManager.Target.GetComponent<Animator>().state);
        // Flying sets y gravity to 0 and joystick speed to (60, 50), and it swaps the attack
        // buttons for the fly buttons.
        Assert.Equal((0f, 60f, 50f), (pm.easyJoystick.yAxisGravity, pm.easyJoystick.speed.x, pm.easyJoystick.speed.y));
        Assert.True(GlobalGameHandler.isPlayerFlying && pm.flyModeExit.gameObject.activeSelf && pm.upButton.gameObject.activeSelf);
        Assert.False(pm.Kick.gameObject.activeSelf || pm.Punch.gameObject.activeSelf || pm.jump.gameObject.activeSelf);
        pm.FlyControlUpPress();
        Steps(1);
        pm.FlyControlUpRelease();
        // From the ground, one Steps(1) with up held reaches height 10, and one with down held
        // comes back to 5. This implies climbing at 10 and descending at 5 over that span.
        Assert.Equal(10, target.position.y, 3);
        pm.FlyControlDownPress();
        Steps(1);
        pm.FlyControlDownRelease();
        Assert.Equal(5, target.position.y, 3);
        pm.FlyController(1);
        Assert.Equal("Land", PlayerManager.Target.GetComponent<Animator>().state);
        // Landing restores x gravity 100 and speed (80, 15) and brings the attack buttons and
        // fly-enter button back.
        Assert.Equal((100f, 80f, 15f), (pm.easyJoystick.xAxisGravity, pm.easyJoystick.speed.x, pm.easyJoystick.speed.y));
        Assert.False(GlobalGameHandler.isPlayerFlying || pm.upButton.gameObject.activeSelf);
        Assert.True(pm.Kick.gameObject.activeSelf && pm.flyModeEnter.gameObject.activeSelf);
    }

    [Fact]
    public void CameraAndCar()
    {
        var pm = Game();
        var camera = pm.GetComponent<EVP.VehicleCameraController>();
        Assert.Same(PlayerManager.Target.transform, camera.target);
        // On foot the follow camera uses distance 7.55 and height 6.31 with the RCC cameras off.
        // In a car, with selectScreen set, it uses 15.25 and 5.03.
        Assert.Equal((7.55f, 6.31f), (camera.smoothFollowSettings.distance, camera.smoothFollowSettings.height));
        Assert.False(pm.GetComponent<RCCCarCamera>().enabled || pm.GetComponent<RCCCamManager>().enabled);
        Assert.True(pm.GetComponent<RCCCarChange>().enabled);
        var car = new GameObject("Car");
        BuutonFunctionHandler.CarObject = car;
        RCCCarChange.selectScreen = true;
        Host.Step();
        Assert.Same(car.transform, camera.target);
        Assert.Equal((15.25f, 5.03f), (camera.smoothFollowSettings.distance, camera.smoothFollowSettings.height));
        Assert.Same(car, pm.GetComponent<RCCCarChange>().controlledCar);
        Assert.False(pm.carSittingButton.activeSelf);
        pm.carSittingButton.SetActive(true);
        // After LevelSuccessFlag is set, a new CarObject is not taken over and the sitting button
        // is not hidden again.
        BuutonFunctionHandler.CarObject = new GameObject("Other car");
        GlobalGameHandler.LevelSuccessFlag = true;
        Host.Step();
        Assert.Same(car, pm.GetComponent<RCCCarChange>().controlledCar);
        Assert.True(pm.carSittingButton.activeSelf);
    }

    [Fact]
    public void DogPlayer()
    {
        // Level 3 builds the dog scene, whose mesh uses the SecondDog material.
        GlobalGameHandler.LevelNo = 3;
        var camera = Game().GetComponent<EVP.VehicleCameraController>();
        var dog = GameObject.Find("Dog");
        var animation = dog.GetComponent<Animation>();
        Assert.Equal("SecondDog", dog.transform.Find("polySurface1").GetComponent<SkinnedMeshRenderer>().material.name);
        Host.Press(KeyCode.J);
        Assert.Equal(("Jump", WrapMode.Once), (animation.playing, animation.wrapMode));
        // The played clip is cleared and J is no longer down in the next frame, so Jump must not
        // replay: GetKeyDown holds only in the press frame.
        animation.playing = null;
        Host.Step();
        Assert.Null(animation.playing);
        Assert.Equal(-1.4f, dog.transform.position.z, 3);
        Assert.False(dog.GetComponent<CharacterController>().enabled);
        // With timeScale 0, Host.Step sets deltaTime to 0, so the dog's position not changing
        // shows the jump motion is scaled by deltaTime.
        Time.timeScale = 0;
        Host.Step();
        Assert.Equal(-1.4f, dog.transform.position.z, 3);
        Time.timeScale = 1;
        Host.Release(KeyCode.J);
        // After J is released, the dog is back to idle within 1.2 seconds and isJump is false.
        Steps(1.2f);
        Assert.Equal("idle", animation.playing);
        Assert.False(PlayeManager.isJump);
        var targets = camera.GetComponent<CameraTargetChanger>().Targets;
        // K selects camera target 1, and each ChangeCameraFun moves to the next target, wrapping
        // from 2 back to 0.
        Host.Press(KeyCode.K);
        Assert.Same(targets[1], camera.target);
        dog.GetComponent<PlayeManager>().ChangeCameraFun();
        Assert.Same(targets[2], camera.target);
        dog.GetComponent<PlayeManager>().ChangeCameraFun();
        Assert.Same(targets[0], camera.target);
    }

    [Fact]
    public void PlayerBulletHitsAnEnemy()
    {
        var pm = Game();
        var enemy = GameObject.Find("Enemy");
        // The enemy is placed away from the origin so the explosion and spark positions can be
        // told apart from the bullet's.
        enemy.transform.position = new Vector3(1, 2, 3);
        pm.RobotKick(3);
        var bullet = GameObject.Find("PlayerBullet(Clone)");
        Host.Step();
        // One 0.1-second frame carries the player bullet to z 1.
        Assert.Equal(1, bullet.transform.position.z, 3);
        bullet.SendMessage("OnCollisionEnter", Scenes.Hit(enemy));
        // A hit takes 25 from the enemy, spawns an explosion and a spark at the enemy's position
        // and destroys the bullet. A destroyed object compares equal to null.
        Assert.Equal(75, enemy.GetComponent<EnemyHealthController>().healthValue);
        Assert.Equal(enemy.transform.position, GameObject.Find("Explosion(Clone)").transform.position);
        Assert.Equal(enemy.transform.position, GameObject.Find("Spark(Clone)").transform.position);
        Assert.True(bullet == null);
        // Both effects are gone within 2.2 seconds. A bullet that hits nothing is gone within 5.3.
        Steps(2.2f);
        Assert.Equal(0, Count("Spark(Clone)") + Count("Explosion(Clone)"));
        var missed = Shoot(PlayerBullet(pm));
        Steps(5.3f);
        Assert.True(missed == null);
    }

    [Fact]
    public void DamageByLevelAndTrafficWreck()
    {
        var bullet = PlayerBullet(Game());
        var enemy = GameObject.Find("Enemy").GetComponent<EnemyHealthController>();
        // Levels 0 and 1 deal 25 per player bullet and level 2 deals 40.
        foreach (var (level, health) in new[] { (0, 75f), (1, 75f), (2, 60f) })
        {
            GlobalGameHandler.LevelNo = level;
            enemy.healthValue = 100;
            Shoot(bullet).SendMessage("OnCollisionEnter", Scenes.Hit(enemy.gameObject));
            Assert.Equal(health, enemy.healthValue);
        }
        // LevelNo is still 2 here, so 25 minus 40 would be -15. The health is expected to stop at
        // 0, and the enemy is tagged Dead.
        enemy.healthValue = 25;
        Shoot(bullet).SendMessage("OnCollisionEnter", Scenes.Hit(enemy.gameObject));
        Assert.Equal((0f, "Dead"), (enemy.healthValue, enemy.tag));

        var car = GameObject.Find("TrafficCar");
        var traffic = car.GetComponent<TrafficDetection>();
        Shoot(bullet).SendMessage("OnCollisionEnter", Scenes.Hit(car));
        // Each bullet takes 20 from a traffic car. At 0 the car is tagged Dead, loses its hoMove
        // and TyerRotation and shows its fire.
        Assert.Equal(80, traffic.TrafficHealth);
        traffic.TrafficHealth = 20;
        Shoot(bullet).SendMessage("OnCollisionEnter", Scenes.Hit(car));
        Assert.Equal((0, "Dead"), (traffic.TrafficHealth, car.tag));
        Assert.True(car.GetComponent<hoMove>() == null && car.GetComponent<TyerRotation>() == null && traffic.Fire.activeSelf);
        // A hit on the wrecked car still adds one spark.
        int sparks = Count("Spark(Clone)");
        Shoot(bullet).SendMessage("OnCollisionEnter", Scenes.Hit(car));
        Assert.Equal(sparks + 1, Count("Spark(Clone)"));
    }

    [Fact]
    public void EnemyBullet()
    {
        Game();
        var bullet = Shoot(Scenes.EnemyBullet);
        Host.Step();
        // One 0.1-second frame carries the enemy bullet from the origin to z 3.
        Assert.Equal(3, bullet.transform.position.z, 3);
        // The hit carries two contact points and yields two sparks. It lowers damage_player by 1,
        // from 100 to 99.
        bullet.SendMessage("OnCollisionEnter", Scenes.Hit(GameObject.Find("Main Player"), 2));
        Assert.Equal(2, Count("Spark(Clone)"));
        Assert.Equal(99, GlobalGameHandler.damage_player);
        Assert.True(bullet == null);
        // An enemy bullet that hits nothing is gone within 4.3 seconds.
        var missed = Shoot(Scenes.EnemyBullet);
        Steps(4.3f);
        Assert.True(missed == null);
    }

    [Fact]
    public void CarAndFootEnemiesAndAPlayerOutOfTheCar()
    {
        var pm = Game();
        var car = GameObject.Find("EnemyCar");
        var foot = GameObject.Find("Enemy");
        // The same enemy bullet takes 30 from the enemy car and drops the foot enemy straight to 0
        // with the big_hit_to_head animation.
        Shoot(Scenes.EnemyBullet).SendMessage("OnCollisionEnter", Scenes.Hit(car));
        Assert.Equal(70, car.GetComponent<EnemyHealthController>().healthValue);
        Shoot(Scenes.EnemyBullet).SendMessage("OnCollisionEnter", Scenes.Hit(foot));
        Assert.Equal(0, foot.GetComponent<EnemyHealthController>().healthValue);
        Assert.Equal("big_hit_to_head", foot.GetComponent<Animator>().state);
        // While playerLeaveCar is true, a hit on the guard leaves damage_player at 100. With it
        // false, the hit takes 1.
        BuutonFunctionHandler.playerLeaveCar = true;
        Shoot(Scenes.EnemyBullet).SendMessage("OnCollisionEnter", Scenes.Hit(pm.maleBodyguard01));
        Assert.Equal(100, GlobalGameHandler.damage_player);
        BuutonFunctionHandler.playerLeaveCar = false;
        Shoot(Scenes.EnemyBullet).SendMessage("OnCollisionEnter", Scenes.Hit(pm.maleBodyguard01));
        Assert.Equal(99, GlobalGameHandler.damage_player);
    }

    [Fact]
    public void EnemyDeathCountsOnce()
    {
        Game();
        // The scene starts with two targets, the foot enemy and the enemy car.
        Assert.Equal(2, GlobalGameHandler.LevelTargetCount);
        var enemy = GameObject.Find("Enemy").GetComponent<EnemyHealthController>();
        // A second OnFire on an enemy already tagged Dead does not lower the count again.
        enemy.OnFire();
        enemy.OnFire();
        Assert.Equal(("Dead", 1), (enemy.tag, GlobalGameHandler.LevelTargetCount));
        var car = GameObject.Find("EnemyCar").GetComponent<EnemyHealthController>();
        // A health already below zero is picked up in the next frames without any hit. The car
        // turns Dead, the count reaches 0, and success follows within 3.3 seconds.
        car.healthValue = -5;
        Host.Step();
        Host.Step();
        Assert.Equal(("Dead", 0), (car.tag, GlobalGameHandler.LevelTargetCount));
        Steps(3.3f);
        Assert.True(GlobalGameHandler.LevelSuccessFlag);
    }

    [Fact]
    public void PizzaDeliveryToThePlayerOnly()
    {
        Game();
        var receiver = GameObject.Find("PizzaReceiver");
        // An enemy entering the trigger leaves the receiver untouched. Only the main player
        // completes the delivery.
        receiver.SendMessage("OnTriggerEnter", GameObject.Find("Enemy").GetComponent<Collider>());
        Assert.True(receiver.GetComponent<SphereCollider>().enabled);
        Assert.False(GlobalGameHandler.LevelSuccessFlag);
        var player = GameObject.Find("Main Player");
        receiver.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.False(receiver.GetComponent<MeshRenderer>().enabled || receiver.GetComponent<SphereCollider>().enabled || receiver.GetComponent<MapMarker>().enabled);
        // On delivery the player is moved to the receiver's first child, and the receiver's
        // renderer, collider and map marker are switched off.
        Assert.Equal(receiver.transform.GetChild(0).position, player.transform.position);
        Assert.True(GlobalGameHandler.LevelSuccessFlag);
    }

    [Fact]
    public void ObjectControllerShowsAndHidesItsObjects()
    {
        Game();
        Assert.NotNull(GameObject.Find("Signboard"));
        // GameObject.Find returns null for inactive or destroyed objects, so this expects the
        // Barrier to be hidden and the Signboard shown once the scene is running.
        Assert.Null(GameObject.Find("Barrier"));
    }

    [Fact]
    public void OnTriggerL4KnowsWhenSomethingIsInside()
    {
        Game();
        var zone = GameObject.Find("WashZone");
        // isTrigger is true while the player stays in the zone and false after the player leaves.
        zone.SendMessage("OnTriggerStay", GameObject.Find("Main Player").GetComponent<Collider>());
        Assert.True(zone.GetComponent<OnTriggerL4>().isTrigger);
        zone.SendMessage("OnTriggerExit", GameObject.Find("Main Player").GetComponent<Collider>());
        Assert.False(zone.GetComponent<OnTriggerL4>().isTrigger);
    }

    [Fact]
    public void PathShowDrawsThePathBetweenItsPoints()
    {
        Game();
        var path = GameObject.Find("Path").transform;
        path.gameObject.SendMessage("OnDrawGizmos");
        // The gizmo lines must be exactly one segment per pair of consecutive path children: 0 to
        // 1, then 1 to 2.
        Assert.Equal(new[] { (path.GetChild(0).position, path.GetChild(1).position), (path.GetChild(1).position, path.GetChild(2).position) }, Gizmos.lines);
    }
}
