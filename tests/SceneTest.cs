/*
 * Gives every test a fresh copy of the shared statics and loads scenes through Host. Menu() and
 * Game() load a scene and run one step before looking up its main component. Steps() advances time
 * in tenths of a second, and Count() counts live objects by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts share static state: each test starts from reset state and a freshly loaded scene of the example.
public abstract class SceneTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this constructor runs before every test. The
    /// whole static reset must be done before any scene loads.
    /// </summary>
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        MoPubAds.loaded.Clear();
        MoPubAds.shown.Clear();
        MoPubAds.bannerShown = false;
        Application.openedURL = null;
        Application.quitRequested = false;
        Gizmos.lines.Clear();
        MainMenuController.isBack = MainMenuController.isExit = false;
        GlobalGameHandler.gameState = default;
        GlobalGameHandler.LevelNo = GlobalGameHandler.playerNo = GlobalGameHandler.PizzaNo = GlobalGameHandler.LevelTargetCount = 0;
        // Player damage starts from 100 here, while the other counters start from 0.
        GlobalGameHandler.damage_player = 100;
        GlobalGameHandler.LevelSuccessFlag = GlobalGameHandler.LevelOverFlag = GlobalGameHandler.LevelTimesUpFlag = false;
        GlobalGameHandler.isAttackedDoneOnce = GlobalGameHandler.isSpecialAttackNinja = GlobalGameHandler.isPlayerFlying = false;
        BuutonFunctionHandler.playerLeaveCar = false;
        BuutonFunctionHandler.CarObject = null;
        RCCCarChange.selectScreen = false;
        Scenes.Register();
    }

    protected static MainMenuController Menu()
    {
        // The single step lets the scene's start-up code run before the lookup.
        Host.Load(0);
        Host.Step();
        return GameObject.Find("MainMenu").GetComponent<MainMenuController>();
    }

    protected static PlayerManager Game(int playerNo = 0)
    {
        // Set before loading so the game scene reads the chosen player when it starts.
        GlobalGameHandler.playerNo = playerNo;
        Host.Load(1);
        Host.Step();
        return GameObject.Find("Main Camera").GetComponent<PlayerManager>();
    }

    protected static void Steps(float seconds)
    {
        // Rounds to the nearest count of tenths: 0.26 s gives 2.6 + 0.5 = 3.1, so 3 steps. Zero or
        // negative seconds give no steps.
        for (int i = 0; i < (int)(seconds * 10 + 0.5f); i++)
            Host.Step();
    }

    protected static int Count(string name) => Host.objects.Count(o => o.name == name);
}
