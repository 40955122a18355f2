// The example: plays the engine's part. It runs the menu, presses the choices a player would
// (level, player, environment: arguments, default 1 0 0; saved progress as Name=value), then a short round of the game.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Each argument with an equals sign is saved progress, split into key and integer value, so
// Coins=50 presets Coins to 50; a value that is not a number makes int.Parse throw.
foreach (var pref in args.Where(a => a.Contains('=')))
    PlayerPrefs.SetInt(pref.Split('=')[0], int.Parse(pref.Split('=')[1]));
int[] choice = { 1, 0, 0 };
// The other numbers overwrite the defaults from the front, at most three: the arguments 3 2 give
// choice {3, 2, 0}.
var numbers = args.Where(a => !a.Contains('=')).Select(int.Parse).Take(3).ToArray();
numbers.CopyTo(choice, 0);

Scenes.Register();
// Builds the menu scene, which only works after Register has filled Host.scenes; the three frames
// that follow run Awake and Start.
Host.Load(0);
Steps(3);
Console.WriteLine($"> Play, level {choice[0]}, player {choice[1]}, environment {choice[2]}");
var menu = GameObject.Find("MainMenu").GetComponent<MainMenuController>();
menu.OnPlayButtonPress();
// Levels are counted from 1, so level 1 presses the Button that is the first child of
// UnLockLevels[0].
menu.LevelSelectButtonPress(menu.UnLockLevels[choice[0] - 1].transform.GetChild(0).GetComponent<Button>());
menu.PlayerNo(choice[1]);
menu.EnviornmentNo(choice[2]);

Steps(5);
var pm = GameObject.FindWithTag("MainCamera").GetComponent<PlayerManager>();
Console.WriteLine("> Kick, special attack, enemy bullet, pizza delivered, T");
pm.RobotKick(0);
Steps(10);
pm.RobotKick(3);
var enemy = GameObject.Find("Enemy");
GameObject.Find("PlayerBullet(Clone)").SendMessage("OnCollisionEnter", Scenes.Hit(enemy));
Steps(15);
var player = GameObject.Find("Main Player");
// The enemy bullet is fired by hand from the enemy's position, and one frame passes before its hit
// on the player is delivered.
var shot = UnityEngine.Object.Instantiate(Scenes.EnemyBullet, enemy.transform.position, Quaternion.identity);
Host.Step();
shot.gameObject.SendMessage("OnCollisionEnter", Scenes.Hit(player));
GameObject.Find("PizzaReceiver").SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
Host.Press(KeyCode.T);
Steps(90);
Console.WriteLine($"Health {GlobalGameHandler.damage_player}, coins {PlayerPrefs.GetInt("Coins")}, level success {GlobalGameHandler.LevelSuccessFlag}, level over {GlobalGameHandler.LevelOverFlag}, enemies left {GlobalGameHandler.LevelTargetCount}");

// Advances the given number of frames at Host.Step's default 0.1 s each; zero or a negative count
// advances none.
static void Steps(int frames)
{
    for (int i = 0; i < frames; i++)
        Host.Step();
}
