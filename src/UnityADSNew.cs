using UnityEngine;
using UnityEngine.Advertisements;  // Required when using Unity Ads

public class UnityADSNew : MonoBehaviour {

    public void ShowAd()
    {
        // Does nothing when no ad is loaded yet.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

    }


}
