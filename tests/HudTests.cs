/*
 * Runs Program.Main end to end with scripted input and captured output, then checks substrings of
 * the block printed after given steps. The constructor deletes PlayerPrefs.txt, so each test
 * starts with no saved prefs, while runs within one test share them. The scene, the singleton and
 * the Console redirection are process-wide statics.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the scene and PlayerPrefs.txt are shared.
public class HudTests
{
    public HudTests()
    {
        File.Delete("PlayerPrefs.txt");
    }

    // Item k: what the start printed after input line k.
    static string[] Run(params string[] lines)
    {
        // Print ends each block with "\n" plus the WriteLine newline, so splitting on a blank line
        // gives one item per step. Main returns once the reader runs out of lines.
        StringWriter printed = new();
        Console.SetOut(printed);
        Console.SetIn(new StringReader(string.Join("\n", lines)));
        Program.Main();
        return printed.ToString().Split("\n\n");
    }

    static void Shows(string hud, params string[] parts)
    {
        foreach (var part in parts)
        {
            Assert.Contains(part, hud);
        }
    }

    [Fact]
    public void StartShowsSavedValues()
    {
        // With no prefs saved, the start is expected to show 3 grenades, 0 medi-kits and a red
        // armour image. The second Run reads the values set here, and Achievement1 is expected to
        // have gained one per start.
        Shows(Run()[0], "grenadesCountText: 3  mediKitCountText: 0", "armourImage: Color { r = 1, g = 0");
        PlayerPrefs.SetInt("Grenades", 5);
        PlayerPrefs.SetInt("MediPacks", 2);
        PlayerPrefs.SetInt("SelectedArmour", 0);
        Shows(Run()[0], "grenadesCountText: 5  mediKitCountText: 2", "armourImage: Color { r = 1, g = 1");
        Assert.Equal(2, PlayerPrefs.GetInt("Achievement1"));
    }

    [Fact]
    public void ArmourTakesHitsUntilEmpty()
    {
        PlayerPrefs.SetInt("SelectedArmour", 1);
        var hud = Run("UpdateHealth 70 0", "ActivateArmour", "UpdateHealth 0 60", "UpdateHealth 0 50", "UpdateHealth 20 0",
            "ActivateArmour", "UpdateHealth 0 30");
        // hud[3] follows the 60-point hit, where the armour bar of 100 is expected at 40.
        Shows(hud[3], "Health: 70 (0..100)  Armour: 40 (0..100)", "ArmourParent: shown");
        Shows(hud[4], "ArmourParent: hidden");
        Shows(hud[5], "Health: 20 ");
        Shows(hud[7], "Armour: 70 ", "ArmourParent: shown");
    }

    [Fact]
    public void RefillEndsFullWithSound()
    {
        // After 0.5 s there is still no sound; 0.2 s later the claim sound and full health are
        // expected.
        var hud = Run("UpdateHealth 70.5 0", "RefillHealth", "wait 0.5", "wait 0.2");
        Assert.DoesNotContain("Sound", hud[3]);
        Shows(hud[4], "Sound: claim\n", "Health: 100 ");
    }

    [Fact]
    public void FireThrowsHeldGrenade()
    {
        PlayerPrefs.SetInt("Grenades", 1);
        var hud = Run("FireButtonDown", "FireButtonUp", "ThrowGrenade", "FireButtonDown", "ThrowGrenade");
        Shows(hud[1], "fireHold: True");
        Shows(hud[3], "fireHold: False  grenadeHold: True  in hand: grenade");
        Shows(hud[5], "grenadeCount: 0", "grenadeHold: False  in hand: gun 0");
        // The default of 3 makes this fail if the key is missing rather than set to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Grenades", 3));
    }

    [Fact]
    public void KillsUpdateCounters()
    {
        var hud = Run("SetInitialLevelDetails 10 5 2", "SetLevelDetails 7", "SetCompaignEnemiesCount Zombie 3 10",
            "SetEndlessEnemiesCount BigZombie 4", "SetLevelEnemiesCount 2 7", "SetCompaignEnemiesCount Ghost 1 1");
        Shows(hud[6], "zombiesCount: 3 / 10  zombieAnimalsCount: 0 / 5  bigZombiesCount: 4  enemiesCount: 2 / 7", "KillCount: 4 ");
    }

    [Fact]
    public void PauseAsksForAd()
    {
        Shows(Run("ShowPauseScreen")[1], "Ads: pause ad\n", "PausedScreen: shown");
    }

    [Fact]
    public void CompletedShowsPanelAndRateUs()
    {
        for (int i = 1; i <= 3; i++)
        {
            // The 1.9 s wait is 95 frames of 0.02 s. The panel is expected only after the further
            // 1.2 s, and saved prefs carry over between passes, which the rate-us check depends
            // on.
            var hud = Run("FireButtonDown", "ShowCompaignCompleted", "wait 1.9", "wait 1.2");
            Shows(hud[2], "HUD: hidden", "fireHold: False");
            Shows(hud[3], "LevelCompleted: hidden");
            Shows(hud[4], "LevelCompleted: shown");
            Assert.Equal(i != 2, hud[4].Contains("rate-us"));
        }
    }

    [Fact]
    public void FailedAndEndlessShowPanels()
    {
        var hud = Run("ShowCompaignFailed", "ShowEndlessModeResults", "wait 0.9", "wait 0.2", "wait 1");
        Shows(hud[1], "Sound: game over\n", "HUD: hidden");
        Shows(hud[3], "EndlessModeResult: hidden");
        Shows(hud[4], "LevelFailed: hidden", "EndlessModeResult: shown");
        Shows(hud[5], "LevelFailed: shown");
    }
}
