// The state the game's scenes share.
public class GlobalGameHandler
{
    public enum GameState { GameOnMainMenu, GameOnExit, GameOnLevelSelection, GameStart }

    /// <summary>
    /// These are statics, so they keep their values across Host.Load, which destroys only scene
    /// objects.
    /// </summary>
    public static GameState gameState;
    public static int LevelNo;
    public static int playerNo;
    public static int envSelection;
    public static int PizzaNo;
    public static bool LevelPauseFlag;
    // The player's health: full is 100.
    public static float damage_player = 100;
    /// <summary>
    /// Each EnemyHealthController raises this in Start and lowers it once when it dies; in the
    /// example's game scene both enemies raise it on the first frame, taking it from 0 to 2.
    /// </summary>
    public static int LevelTargetCount;
    public static bool LevelSuccessFlag;
    public static bool LevelOverFlag;
    public static bool LevelTimesUpFlag;
    public static bool isAttackedDoneOnce;
    public static bool isSpecialAttackNinja;
    public static bool isPlayerFlying;
}
