using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Ads show unless "InApp" is exactly 2; an unset key reads as 0, so ads show by default.
    /// </summary>
    public void PlayAd()
    {
        Debug.Log("ads called");

        // Check if the player has purchased the no ads option
        if(PlayerPrefs.GetInt("InApp") != 2)
            // Show an ad
            Advertisement.Show();
    }
    // Update is called once per frame
    void Update()
    {
        // Test to see if the ad popup works
        if(Input.GetKeyDown(KeyCode.A))
        {
            PlayAd();
        }
    }
}
