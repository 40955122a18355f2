/*
 * Drives the main menu scene through its buttons and the Escape key, then checks which panels and
 * level entries are active, the shared static game state, the stored PlayerPrefs values and the
 * recorded ad, URL and quit calls. Each test loads the menu with Menu() and presses its buttons in
 * the order a player would. The tests can preset PlayerPrefs or static flags before loading,
 * because the menu reads them while it starts up.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Level numbers are 1-based, so level 3 reads UnLockLevels[2]; the button is the first child
    /// of that unlocked entry.
    /// </summary>
    static Button Level(MainMenuController menu, int number) => menu.UnLockLevels[number - 1].transform.GetChild(0).GetComponent<Button>();

    /// <summary>
    /// The tuple order is main menu, mode selection, exit panel. The tests compare it with (true,
    /// false, false) for the main menu alone.
    /// </summary>
    static (bool, bool, bool) Panels(MainMenuController menu) => (menu.MainMenuPanal.activeSelf, menu.ModeSelection.activeSelf, menu.ExitPanal.activeSelf);

    [Fact]
    public void MenuOpens()
    {
        // Zeroed before loading, so the first assert shows that opening the menu sets the time
        // scale back to 1.
        Time.timeScale = 0;
        var menu = Menu();
        // After DeleteAll the stored LevelOpen reads back as 1, so only the first level is open.
        Assert.Equal((1f, 1), (Time.timeScale, PlayerPrefs.GetInt("LevelOpen")));
        Assert.Equal((true, false, false), Panels(menu));
        Assert.False(menu.Loading.activeSelf);
        Assert.Equal(GlobalGameHandler.GameState.GameOnMainMenu, GlobalGameHandler.gameState);
        // Level 1 shows its unlocked entry and level 2 its locked one.
        Assert.Equal((true, false, true, false), (menu.UnLockLevels[0].activeSelf, menu.LockLevels[0].activeSelf, menu.LockLevels[1].activeSelf, menu.UnLockLevels[1].activeSelf));
        Assert.False(menu.ModeSprits[0].GetComponent<Button>().interactable);
        // Two interstitials are loaded, in this order. None is shown on a plain open.
        Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId, MoPubAds._interstitialOnExit }, MoPubAds.loaded);
        Assert.Equal((MoPubAdPosition.TopCenter, true), (MoPubAds.bannerPosition, MoPubAds.bannerShown));
        Assert.Empty(MoPubAds.shown);
    }

    [Fact]
    public void LevelOpenIsClampedAndComingBackShowsTheEndAd()
    {
        // Preset above the range the menu accepts: 12 reads back as 10, with level 10 unlocked and
        // level 11 locked.
        PlayerPrefs.SetInt("LevelOpen", 12);
        // Set before loading, so the menu treats this as a return and shows the end-of-game
        // interstitial.
        MainMenuController.isBack = true;
        var menu = Menu();
        Assert.Equal(10, PlayerPrefs.GetInt("LevelOpen"));
        Assert.True(menu.UnLockLevels[9].activeSelf && menu.LockLevels[10].activeSelf);
        Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId }, MoPubAds.shown);
        // A stored 11 is kept, and the eleventh entry opens.
        PlayerPrefs.SetInt("LevelOpen", 11);
        Assert.True(Menu().UnLockLevels[10].activeSelf);
    }

    [Fact]
    public void PlayerUnlocks()
    {
        // With one player already unlocked and 1500 coins, loading spends 1000 coins: the count
        // goes 1 to 2 and coins go 1500 to 500.
        PlayerPrefs.SetInt("UnlockPlayer", 1);
        PlayerPrefs.SetInt("Coins", 1500);
        var players = Menu().unlockPlayers;
        Assert.Equal((true, true, false), (players[0].interactable, players[1].interactable, players[2].interactable));
        // The first child of each unlocked player button is hidden.
        Assert.False(players[0].transform.GetChild(0).gameObject.activeSelf || players[1].transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal((2, 500), (PlayerPrefs.GetInt("UnlockPlayer"), PlayerPrefs.GetInt("Coins")));
    }

    [Fact]
    public void FewerThan1000CoinsUnlockNothing()
    {
        // At 999 coins nothing is spent, the first player stays non-interactable and its first
        // child stays visible.
        PlayerPrefs.SetInt("Coins", 999);
        var players = Menu().unlockPlayers;
        Assert.False(players[0].interactable || !players[0].transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal((0, 999), (PlayerPrefs.GetInt("UnlockPlayer"), PlayerPrefs.GetInt("Coins")));
    }

    [Fact]
    public void LevelChoice()
    {
        // With LevelOpen 2 the third entry's button is accepted and LevelNo becomes 2. The next
        // test shows that the same button is refused at the default of 1.
        PlayerPrefs.SetInt("LevelOpen", 2);
        var menu = Menu();
        menu.OnPlayButtonPress();
        Assert.Equal(GlobalGameHandler.GameState.GameOnLevelSelection, GlobalGameHandler.gameState);
        Assert.Equal((false, true, false), Panels(menu));
        Assert.True(menu.UnLockLevels[1].activeSelf);
        menu.LevelSelectButtonPress(Level(menu, 3));
        Assert.Equal(2, GlobalGameHandler.LevelNo);
        // A chosen level sets both static flags and moves from mode selection to the player panel.
        Assert.True(MainMenuController.isBack && MainMenuController.isExit && menu.playerPanel.activeSelf && !menu.ModeSelection.activeSelf);
    }

    [Fact]
    public void LockedLevelDoesNothing()
    {
        var menu = Menu();
        menu.OnPlayButtonPress();
        menu.LevelSelectButtonPress(Level(menu, 3));
        Assert.Equal(0, GlobalGameHandler.LevelNo);
        Assert.False(MainMenuController.isBack || menu.playerPanel.activeSelf || !menu.ModeSelection.activeSelf);
    }

    [Fact]
    public void PlayerAndEnvironment()
    {
        var menu = Menu();
        menu.OnPlayButtonPress();
        // Each selection panel hides its own panel and shows the next. Each back call reverses one
        // step.
        menu.PlayerNo(2);
        Assert.Equal((2, true, false), (GlobalGameHandler.playerNo, menu.enviornmentPanel.activeSelf, menu.playerPanel.activeSelf));
        menu.BackEnviornmentSelection();
        Assert.Equal((false, true), (menu.enviornmentPanel.activeSelf, menu.playerPanel.activeSelf));
        menu.BackPlayerSelection();
        Assert.Equal((true, false), (menu.ModeSelection.activeSelf, menu.playerPanel.activeSelf));
        // Going back to the main menu shows the exit interstitial.
        menu.OnBackButtonPress();
        Assert.Equal((true, false, false), Panels(menu));
        Assert.Equal(GlobalGameHandler.GameState.GameOnMainMenu, GlobalGameHandler.gameState);
        Assert.Equal(new[] { MoPubAds._interstitialOnExit }, MoPubAds.shown);
        // Picking an environment stores 2 for an argument of 5 and then loads the game scene. The
        // destroyed menu compares equal to null, and the game's camera carries a PlayerManager.
        menu.EnviornmentNo(5);
        Assert.Equal(2, GlobalGameHandler.envSelection);
        Assert.True(menu == null && GameObject.Find("Main Camera").GetComponent<PlayerManager>() != null);
    }

    [Fact]
    public void Exit()
    {
        var menu = Menu();
        // Escape from the main menu enters the exit state, shows the exit ad and leaves only the
        // exit panel.
        Host.Press(KeyCode.Escape);
        Assert.Equal(GlobalGameHandler.GameState.GameOnExit, GlobalGameHandler.gameState);
        Assert.Equal(new[] { MoPubAds._interstitialOnExit }, MoPubAds.shown);
        Assert.Equal((false, false, true), Panels(menu));
        menu.OnExitNoButtonPress();
        Assert.Equal(GlobalGameHandler.GameState.GameOnMainMenu, GlobalGameHandler.gameState);
        Assert.Equal((true, false, false), Panels(menu));
        menu.OnExitYesButtonPress();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void EscapeOutsideTheMainMenuDoesNothing()
    {
        var menu = Menu();
        menu.OnPlayButtonPress();
        // Escape is ignored once the menu is in level selection.
        Host.Press(KeyCode.Escape);
        Assert.Equal(GlobalGameHandler.GameState.GameOnLevelSelection, GlobalGameHandler.gameState);
        Assert.False(menu.ExitPanal.activeSelf);
        Assert.Empty(MoPubAds.shown);
    }

    [Fact]
    public void StoreLinks()
    {
        var menu = Menu();
        menu.OnFeedbackButtonPress();
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.zombie.survival.craft", Application.openedURL);
        // Each button records the last opened URL, so the second call replaces the first.
        menu.OnMoreAppsButtonPress();
        Assert.Equal("https://play.google.com/store/apps/developer?id=Example+Developer", Application.openedURL);
    }

    [Fact]
    public void ModePanels()
    {
        var menu = Menu();
        // The ModeController sits on the same object as the menu.
        var modes = menu.GetComponent<ModeController>();
        Assert.False(modes.Modes[0].activeSelf || modes.Modes[1].activeSelf);
        modes.SelectModeNo(1);
        Assert.Equal((false, false, true), (menu.ModeSelection.activeSelf, modes.Modes[0].activeSelf, modes.Modes[1].activeSelf));
        modes.BackToModeSelection();
        // Going back resets the mode to -1 and shows mode selection again.
        Assert.Equal(-1, modes.mode);
        Assert.Equal((false, true, false), (menu.MainMenuPanal.activeSelf, menu.ModeSelection.activeSelf, modes.Modes[1].activeSelf));
    }
}
