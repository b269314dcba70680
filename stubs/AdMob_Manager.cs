// Stand-in for the ad service: shows no ad; counts each interstitial asked for.
using UnityEngine;

public class AdMob_Manager : MonoBehaviour
{
    public static AdMob_Manager Instance;
    public int InterstitialsAsked;

    void Awake()
    {
        Instance = this;
    }

    public void showInterstitial(bool value)
    {
        InterstitialsAsked++;
        Debug.Log("Ad: interstitial asked for");
    }
}
