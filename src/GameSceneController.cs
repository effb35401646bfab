/*
 * Tracks what the player holds. SelectGun shows one gun and hides the grenade, and SelectGrenade,
 * run as a coroutine, swaps the current gun for the grenade.
 */
using System.Collections;
using UnityEngine;

public class GameSceneController : MonoBehaviour
{
    public static GameSceneController Instance;

    public GameObject[] guns;
    public GameObject grenade;
    public int selectedGunIndex;

    private void Awake() => Instance = this;

    public void SelectGun(int index)
    {
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].SetActive(i == index);
        }
        grenade.SetActive(false);
        selectedGunIndex = index;
    }

    public IEnumerator SelectGrenade()
    {
        guns[selectedGunIndex].SetActive(false);
        grenade.SetActive(true);
        // The hold flag is set one frame after the grenade is shown.
        yield return null;
        FindObjectOfType<MobleInputController>().input.grenadeHold = true;
    }
}
