/*
 * Drives the in-game HUD and end-of-mission screens. On Awake it registers itself with the
 * GameController singleton, and on Start it loads the grenade, medikit and armour state. Gameplay
 * code then calls it to update health, armour, kill counters and enemy totals. The fire and
 * grenade buttons write flags into the MobleInputController's input object, and a grenade throw is
 * finished by the next fire press. Result screens are coroutines that stop firing, hide the HUD
 * and show a panel after a delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    public GameObject LevelFailed, LevelCompleted, PausedScreen, EndlessModeResult, HUD;

    private MobleInputController mobileinput;
    private WeaponBehavior weaponBehavior;

    //compaign modes 
    public Text zombiesCount, zombieAnimalsCount, bigZombiesCount, enemiesCount;

    /// <summary>
    /// KillCount rises by one on every Set...EnemiesCount call, whatever the enemy type, even when
    /// the type matches no case.
    /// </summary>
    public int KillCount, headShotCount;

    public Slider Health, Armour;
    [HideInInspector]
    public int grenadeCount;
    public Text grenadesCountText;

    internal DateTime missionStartTime;
    public TimeSpan pauseTime;

    public bool isArmourActivated;
    public GameObject ArmourParent;
    public Text mediKitCountText;
    public Image armourImage, crouchImage;

    private void Awake()
    {
        Singleton<GameController>.Instance.uiController = this;

        if (Singleton<GameController>.Instance.achievementManager != null)
        {
            Singleton<GameController>.Instance.achievementManager.updateAchievement(1);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        mobileinput = FindObjectOfType<MobleInputController>();
        weaponBehavior = FindObjectOfType<WeaponBehavior>();
        // Defaults to 3 grenades when nothing is saved. FireButtonDown writes the count back, so
        // it carries over between sessions.
        grenadeCount = PlayerPrefs.GetInt("Grenades", 3);
        UpdateGrenadesCount();
        UpdateMediKitCount();
        SetArmourStatus();
    }

    void FixedUpdate()
    {
    }

    /// <summary>
    /// While armour is active, the health argument is ignored and the damage is taken off the
    /// Armour slider instead. Once armour reaches 0 it is switched off and its panel hidden, so
    /// later hits show on Health again. Example: armour 30 and damage 40 leaves the slider at its
    /// minimum of 0, and this method does not apply the extra 10 to Health.
    /// </summary>
    public void UpdateHealth(float health, float damage)
    {
        if (!isArmourActivated)
        {
            Health.value = health;
        }
        else
        {
            Armour.value -= damage;
            if (Armour.value <= 0)
            {
                isArmourActivated = false;
                ArmourParent.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The icon is white only when a store manager exists and an armour is selected (index other
    /// than -1), and red otherwise.
    /// </summary>
    public void SetArmourStatus()
    {
        if (Singleton<GameController>.Instance.storeManager && Singleton<GameController>.Instance.storeManager.GetSelectedArmour() != -1)
        {
            armourImage.color = Color.white;
        }
        else
        {
            armourImage.color = Color.red;
        }
    }

    /// <summary>
    /// Adds 1 to Health about every 0.01 seconds until the value equals exactly 100, then plays the
    /// claim sound. From 40 this takes 60 steps. Callers run it through StartCoroutine.
    /// </summary>
    public IEnumerator RefillHealth()
    {
        while (Health.value != 100)
        {
            yield return new WaitForSeconds(0.01f);
            Health.value += 1;
        }
        Singleton<GameController>.Instance.soundController.PlayClaimSound();

    }

    /// <summary>
    /// Repeat calls are ignored while armour is active. The bar's maximum is the selected armour's
    /// armourPackItemCount entry minus 100, and the bar starts full. Example: an entry of 250 gives
    /// a full bar of 150. The selected index is used directly as an array index.
    /// </summary>
    public void ActivateArmour()
    {

        if (isArmourActivated)
            return;
        var index = Singleton<GameController>.Instance.storeManager.GetSelectedArmour();
        ArmourParent.SetActive(true);
        Armour.minValue = 0;
        Armour.maxValue = Singleton<GameController>.Instance.storeManager.armourPackItemCount[index] - 100;
        Armour.value = Armour.maxValue;
        isArmourActivated = true;
    }
    /// <summary>
    /// If the grenade flag is set, this press ends grenade mode. It clears the flag, reselects the
    /// current gun, and spends one grenade (for example 3 becomes 2), saving the new count under
    /// "Grenades".
    /// </summary>
    public void FireButtonDown()
    {
        mobileinput.input.fireHold = true;
        if (mobileinput.input.grenadeHold)
        {
            mobileinput.input.grenadeHold = false;

            GameSceneController.Instance.SelectGun(GameSceneController.Instance.selectedGunIndex);
            PlayerPrefs.SetInt("Grenades", --grenadeCount);
            UpdateGrenadesCount();
        }
    }

    public void UpdateGrenadesCount()
    {
        grenadesCountText.text = grenadeCount.ToString();

    }

    public void UpdateMediKitCount()
    {
        if (Singleton<GameController>.Instance.storeManager)
            mediKitCountText.text = Singleton<GameController>.Instance.storeManager.GetMediPackCount().ToString();
    }
    public void FireButtonUp()
    {
        mobileinput.input.fireHold = false;
    }
    /// <summary>
    /// Campaign counters start from zero against each total, shown as "0 / 12".
    /// </summary>
    public void SetInitialLevelDetails(int zombiesTotal, int zombiesAnimalsTotal, int bigZombiesTotal)
    {

        zombiesCount.text = "0" + " / " + zombiesTotal;
        zombieAnimalsCount.text = "0" + " / " + zombiesAnimalsTotal;
        bigZombiesCount.text = "0" + " / " + bigZombiesTotal;
    }
    public void SetLevelDetails(int enemiesTotal)
    {


        enemiesCount.text = "0" + " / " + enemiesTotal;

    }
    /// <summary>
    /// Endless mode shows only the kill number with no total. Unknown types count toward KillCount
    /// but change no text.
    /// </summary>
    public void SetEndlessEnemiesCount(string enemyType, int killed)
    {
        KillCount++;
        switch (enemyType)
        {

            case "Zombie":
                zombiesCount.text = killed.ToString();

                break;

            case "ZombieAnimal":
                zombieAnimalsCount.text = killed.ToString();

                break;

            case "BigZombie":
                bigZombiesCount.text = killed.ToString();

                break;


            default:
                break;


        }
    }
    /// <summary>
    /// Shows kills against the total, such as "4 / 10", for the matching enemy type.
    /// </summary>
    public void SetCompaignEnemiesCount(string enemyType, int killed, int total)
    {
        KillCount++;
        switch (enemyType)
        {

            case "Zombie":
                zombiesCount.text = killed + " / " + total;

                break;

            case "ZombieAnimal":
                zombieAnimalsCount.text = killed + " / " + total;

                break;

            case "BigZombie":
                bigZombiesCount.text = killed + " / " + total;

                break;


            default:
                break;


        }
    }
    public void SetLevelEnemiesCount(int killed, int total)
    {

        KillCount++;


        enemiesCount.text = killed + " / " + total;
    }

    /// <summary>
    /// The ads manager is told about the pause, if one exists, before the pause panel opens.
    /// </summary>
    public void ShowPauseScreen()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnGamePause();
        }
        PausedScreen.SetActive(true);

    }

    public void StopUserInteractionWithPlayer()
    {
        FireButtonUp();
    }
    /// <summary>
    /// The rate-us dialog appears when the saved RateScreen counter is even. The counter rises
    /// after every completion, so the prompt shows on the first, third, fifth completion and so on.
    /// </summary>
    public IEnumerator ShowCompaignCompleted()
    {

        if (Singleton<GameController>.Instance.soundController)
            Singleton<GameController>.Instance.soundController.PlayGameComplete();
        StopUserInteractionWithPlayer();
        HUD.SetActive(false);
        yield return new WaitForSeconds(2);
        LevelCompleted.SetActive(true);
        yield return new WaitForSeconds(1);
        if (PlayerPrefs.GetInt("RateScreen", 0) % 2 == 0)
        {
            if (AdsManager.Instance)
                AdsManager.Instance.ShowRateUsDialog();
        }
        PlayerPrefs.SetInt("RateScreen", PlayerPrefs.GetInt("RateScreen", 0) + 1);

    }
    /// <summary>
    /// Same sequence as the completed screen, without the rating prompt.
    /// </summary>
    public IEnumerator ShowCompaignFailed()
    {
        if (Singleton<GameController>.Instance.soundController)
            Singleton<GameController>.Instance.soundController.PlayGameOver();
        StopUserInteractionWithPlayer();
        HUD.SetActive(false);
        yield return new WaitForSeconds(2);
        LevelFailed.SetActive(true);
    }
    public IEnumerator ShowEndlessModeResults()
    {
        yield return new WaitForSeconds(1);
        EndlessModeResult.SetActive(true);
    }

    /// <summary>
    /// Grenade selection starts only when at least one grenade is left. The count itself drops
    /// later, in FireButtonDown.
    /// </summary>
    public void ThrowGrenade()
    {
        if (grenadeCount > 0)
            StartCoroutine(GameSceneController.Instance.SelectGrenade());
    }

    /// <summary>
    /// Only releases fire. The grenade flag is left as it is.
    /// </summary>
    public void DeselectGrenade()
    {
        FireButtonUp();
    }
}
