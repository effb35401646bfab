/// <summary>
/// Holds the managers shared through Singleton; AchievementManager, StoreManager and
/// SoundController set their fields from Awake.
/// </summary>
public class GameController
{
    public UIController uiController;
    public AchievementManager achievementManager;
    public StoreManager storeManager;
    public SoundController soundController;
}
