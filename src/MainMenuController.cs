/*
 * Drives the main menu: it shows one panel at a time and walks the player from the main panel
 * through level, player and environment choices into the scene with build index 1. It also runs
 * the exit dialog. Progress is kept in PlayerPrefs: LevelOpen counts unlocked levels, UnlockPlayer
 * counts bought players and Coins pays for them. Choices reach the next scene through static
 * fields of GlobalGameHandler, whose gameState also gates the Escape key. Awake clamps saved
 * progress and loads ads before Start builds the screen from that progress, and MoPubAds shows the
 * interstitials and the banner.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour
{

    public GameObject MainMenuPanal;
    public GameObject ModeSelection;
    public GameObject ExitPanal;
    public GameObject Loading;
    public GameObject  playerPanel;
    public GameObject enviornmentPanel;
    /// <summary>
    /// Parallel arrays indexed by level: entry i of UnLockLevels and LockLevels are the open and
    /// locked views of the same level, so both need the same length.
    /// </summary>
    public GameObject[] UnLockLevels;
    public GameObject[] LockLevels;
    public GameObject[] ModeSprits;
    int SelectLevelNo;
    bool exitAds;
    /// <summary>
    /// Static, so it keeps its value when the menu scene loads again; SelectLevel sets it, and
    /// Start then shows the game-end interstitial.
    /// </summary>
    public static bool isBack = false;
    public static bool isExit;
    /// <summary>
    /// Player buttons in unlock order: element 0 opens once UnlockPlayer is at least 1, element 2
    /// once it is 3.
    /// </summary>
    public Button[] unlockPlayers;

    void Start()
    {
       
        Debug.Log(PlayerPrefs.GetInt("UnlockPlayer"));
        exitAds = false;
        Loading.SetActive(false);
        MainMenuPanal.SetActive(true);
        ModeSelection.SetActive(false);
        ExitPanal.SetActive(false);        
        GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnMainMenu;
        LevelControl();
        // Opens each player already bought, enabling the button and hiding its first child.
        if (PlayerPrefs.GetInt("UnlockPlayer") >= 1)
        {
            unlockPlayers[0].interactable = true;
            unlockPlayers[0].gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockPlayer") >= 2)
        {
            unlockPlayers[1].interactable = true;
            unlockPlayers[1].gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("UnlockPlayer") >= 3)
        {
            unlockPlayers[2].interactable = true;
            unlockPlayers[2].gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
        // Buys at most one player per Start, with no button press, once 1000 coins are saved. With
        // UnlockPlayer 0 and 1500 coins, button 0 opens, UnlockPlayer becomes 1 and Coins drops to
        // 500. At UnlockPlayer 3 no branch matches.
        if (PlayerPrefs.GetInt("Coins") >= 1000 && PlayerPrefs.GetInt("UnlockPlayer") == 0)
        {
            unlockPlayers[PlayerPrefs.GetInt("UnlockPlayer")].interactable = true;
            unlockPlayers[PlayerPrefs.GetInt("UnlockPlayer")].gameObject.transform.GetChild(0).gameObject.SetActive(false);
            PlayerPrefs.SetInt("UnlockPlayer", 1);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 1000);
        }
        else if (PlayerPrefs.GetInt("Coins") >= 1000 && PlayerPrefs.GetInt("UnlockPlayer") == 1)
        {
            unlockPlayers[PlayerPrefs.GetInt("UnlockPlayer")].interactable = true;
            unlockPlayers[PlayerPrefs.GetInt("UnlockPlayer")].gameObject.transform.GetChild(0).gameObject.SetActive(false);
            PlayerPrefs.SetInt("UnlockPlayer", 2);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 1000);
        }
        else if (PlayerPrefs.GetInt("Coins") >= 1000 && PlayerPrefs.GetInt("UnlockPlayer") == 2)
        {
            unlockPlayers[PlayerPrefs.GetInt("UnlockPlayer")].interactable = true;
            unlockPlayers[PlayerPrefs.GetInt("UnlockPlayer")].gameObject.transform.GetChild(0).gameObject.SetActive(false);
            PlayerPrefs.SetInt("UnlockPlayer", 3);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 1000);
        }
        if (isBack)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);

        }
        MoPubAds.showBanner();
    }

    void Awake()
    {
        Time.timeScale = 1;
        // Keeps LevelOpen in range: a new install reads 0 and gets 1, so the first level is open,
        // and values above 11 are set back to 10.
        if (PlayerPrefs.GetInt("LevelOpen") <= 0)
        {
            PlayerPrefs.SetInt("LevelOpen", 1);
        }
        if (PlayerPrefs.GetInt("LevelOpen") > 11)
        {
            PlayerPrefs.SetInt("LevelOpen", 10);
        }
        SelectLevelNo = 0;
        foreach (GameObject mode in ModeSprits)
        {
            mode.GetComponent<Button>().interactable = false;
        }
        // Loaded here so that Start, Update and OnBackButtonPress can show them later.
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.loadAd(MoPubAds._interstitialOnExit);
        MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopCenter);
    }

    void Update()
    {

        // Escape works only in the main menu state; switching to GameOnExit ignores further
        // presses until OnExitNoButtonPress restores the state.
        if (Input.GetKeyDown(KeyCode.Escape) && GlobalGameHandler.gameState == GlobalGameHandler.GameState.GameOnMainMenu)
        {
            GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnExit;
            // The exit interstitial shows only when the dialog opens, not while it is already
            // visible.
            if (!ExitPanal.activeSelf)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnExit);
            }
            ExitPanal.SetActive(true);
            MainMenuPanal.SetActive(false);
        }
    }


    public void OnPlayButtonPress()
    {
        GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnLevelSelection;
        MainMenuPanal.SetActive(false);
        ModeSelection.SetActive(true);
        LevelControl();
    }
    public void OnFeedbackButtonPress()
    {
        SendFeedbackMail();
    }

    public void OnMoreAppsButtonPress()
    {

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }

    public void LevelSelectButtonPress(Button uiButton)
    {
        // The button's GameObject name holds its 1-based level number, and a non-numeric name
        // makes Convert.ToInt32 throw. Level 1 always opens; level s needs LevelOpen of at least
        // s-1, so with LevelOpen 3 button 4 gives SelectLevelNo 3 while button 5 does nothing.
        int s = System.Convert.ToInt32(uiButton.name);

        Debug.Log(s);
        if (s != 1)
        {
            if (PlayerPrefs.GetInt("LevelOpen") >= (s - 1))
            {
                SelectLevelNo = s - 1;
                SelectLevel();
            }

        }
        else
        {
            SelectLevelNo = s - 1;
            SelectLevel();
        }
    }

    /// <summary>
    /// Stores the 0-based level for the gameplay scene and moves on to the player panel.
    /// </summary>
    public void SelectLevel()
    {
        ModeSelection.SetActive(false);
        GlobalGameHandler.LevelNo = SelectLevelNo;
        isBack = true;
        isExit = true;
        playerPanel.SetActive(true);
    }

    public void PlayerSelection()
    {
        enviornmentPanel.SetActive(true);
        playerPanel.SetActive(false);
       
    }
    public void BackPlayerSelection()
    {
        ModeSelection.SetActive(true);
        enviornmentPanel.SetActive(false);
        playerPanel.SetActive(false);

    }
    public void EnviornmentSelection()
    {
        enviornmentPanel.SetActive(false);
        playerPanel.SetActive(false);
        Loading.SetActive(true);
        // Loads by build index, so the gameplay scene must sit at index 1 in the build settings.
        SceneManager.LoadScene(1);
    }
    public void BackEnviornmentSelection()
    {
        enviornmentPanel.SetActive(false);
        playerPanel.SetActive(true);
    }
    public void OnBackButtonPress()
    {
        GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnMainMenu;
        MainMenuPanal.SetActive(true);
        ModeSelection.SetActive(false);
        // Going back to the main panel also shows the exit interstitial.
        MoPubAds.showAd(MoPubAds._interstitialOnExit);
    }


    /// <summary>
    /// Only 0 to 3 change playerNo; any other number keeps the previous value but still moves on to
    /// the environment panel.
    /// </summary>
    public void PlayerNo(int number)
    {
        if (number == 0)
        {
            GlobalGameHandler.playerNo = 0;
        }
        else if (number == 1)
        {
            GlobalGameHandler.playerNo = 1;
        }
        else if (number == 2)
        {
            GlobalGameHandler.playerNo = 2;
        }
        else if (number == 3)
        {
            GlobalGameHandler.playerNo = 3;
        }
        PlayerSelection();
    }

    /// <summary>
    /// Any number other than 0 or 1 selects environment 2, and loading then starts at once.
    /// </summary>
    public void EnviornmentNo(int number)
    {
        if (number == 0)
        {
            GlobalGameHandler.envSelection = 0;
        }
        else if (number == 1)
        {
            GlobalGameHandler.envSelection = 1;
        }
        else
        {
            GlobalGameHandler.envSelection = 2;
        }
        EnviornmentSelection();
    }

    /// <summary>
    /// Rebuilds the level grid from PlayerPrefs, so both arrays must hold at least LevelOpen
    /// entries. With LevelOpen 3, the levels at index 0, 1 and 2 show as open and the rest stay
    /// locked.
    /// </summary>
    public void LevelControl()
    {
        //This will set All Level to lock
        for (int i = 0; i < UnLockLevels.Length; i++)
        {
            UnLockLevels[i].SetActive(false);
            LockLevels[i].SetActive(true);
        }

        Debug.Log("Level Open " + PlayerPrefs.GetInt("LevelOpen"));
        //This will set Unlock Level to open
        for (int i = 0; i < PlayerPrefs.GetInt("LevelOpen"); i++)
        {
            LockLevels[i].SetActive(false);
            UnLockLevels[i].SetActive(true);
        }


    }

    public void OnExitNoButtonPress()
    {
        // Restoring GameOnMainMenu lets Escape open the exit dialog again.
        GlobalGameHandler.gameState = GlobalGameHandler.GameState.GameOnMainMenu;
        MainMenuPanal.SetActive(true);
        ExitPanal.SetActive(false);
    }
    public void OnExitYesButtonPress()
    {
        Application.Quit();
    }

    public void SendFeedbackMail()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.zombie.survival.craft");
    }

}
