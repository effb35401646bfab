// Stand-in for the ads and store-review service: it prints what it is asked to show.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    private void Awake() => Instance = this;

    public void OnGamePause() => Debug.Log("Ads: pause ad");

    public void ShowRateUsDialog() => Debug.Log("Ads: rate-us dialog");
}
