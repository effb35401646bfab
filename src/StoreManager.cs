/*
 * Registers in the shared GameController on Awake; reads SelectedArmour (-1 when missing) and
 * MediPacks (0 when missing) from PlayerPrefs.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour
{
    public int[] armourPackItemCount;

    private void Awake() => Singleton<GameController>.Instance.storeManager = this;

    public int GetSelectedArmour() => PlayerPrefs.GetInt("SelectedArmour", -1);

    public int GetMediPackCount() => PlayerPrefs.GetInt("MediPacks");
}
