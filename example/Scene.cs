/*
 * Builds the scene in a set order. The stub clears earlier objects, and each AddComponent runs
 * Awake at once, so the managers register in the shared GameController. The UIController's public
 * fields are filled by reflection after it is added. The closing one-frame advance then runs each
 * behaviour's Start with those fields set.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The game's scene, as the engine would load it.
public static class Scene
{
    public static UIController Load()
    {
        SceneManager.LoadScene("Game");
        var game = new GameObject("GameController");
        game.AddComponent<StoreManager>().armourPackItemCount = new[] { 150, 200, 300 };
        game.AddComponent<AchievementManager>();
        var sound = game.AddComponent<SoundController>();
        sound.audioSource = game.AddComponent<AudioSource>();
        sound.claimSound = new AudioClip { name = "claim" };
        sound.gameCompleteSound = new AudioClip { name = "game complete" };
        sound.gameOverSound = new AudioClip { name = "game over" };
        var player = new GameObject("Player");
        player.AddComponent<MobleInputController>();
        player.AddComponent<WeaponBehavior>();
        var weapons = player.AddComponent<GameSceneController>();
        weapons.guns = new[] { new GameObject("Gun 0"), new GameObject("Gun 1") };
        weapons.grenade = new GameObject("Grenade");
        // Runs after AddComponent, so Awake has already set Instance; only gun 0 ends up active.
        weapons.SelectGun(0);
        new GameObject("Ads").AddComponent<AdsManager>();
        var ui = new GameObject("HUD canvas").AddComponent<UIController>();
        foreach (var field in typeof(UIController).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                var panel = new GameObject(field.Name);
                // Only the panel named HUD starts shown.
                panel.SetActive(field.Name == "HUD");
                field.SetValue(ui, panel);
            }
            else if (field.FieldType.IsSubclassOf(typeof(Component)))
            {
                // These components are created directly, so they are not in the scene list and get
                // no Awake or Start.
                field.SetValue(ui, Activator.CreateInstance(field.FieldType));
            }
        }
        // The stub Slider clamps on read, so setting value before maxValue still reads 100.
        ui.Health.maxValue = ui.Health.value = 100;
        ui.Armour.maxValue = ui.Armour.value = 1000;
        Time.Advance(Time.deltaTime);
        return ui;
    }
}
