/*
 * Registers in the shared GameController on Awake; updateAchievement adds one to an id's saved
 * count, starting from 0.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
    private void Awake() => Singleton<GameController>.Instance.achievementManager = this;

    public void updateAchievement(int id) => PlayerPrefs.SetInt("Achievement" + id, PlayerPrefs.GetInt("Achievement" + id) + 1);
}
