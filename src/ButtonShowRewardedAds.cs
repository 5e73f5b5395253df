/*
 * Each frame, the button is enabled only while a rewarded video is ready, and its colour shows
 * which state it is in. ShowRewardedADS asks the ad plugin to play the video.
 */
using UnityEngine;

public class ButtonShowRewardedAds : MonoBehaviour
{
    public BoxCollider bc;
    public UISprite sprite;
    public Color32 NormalColor;
    public Color32 DisableColor;
    // Use this for initialization
    void Start()
    {
    }
    void Update()
    {
        // With its BoxCollider disabled, the button cannot be hit, so presses are ignored until a
        // video loads.
        if (GoogleMobileAd.IsRewardedVideoReady)
        {
            bc.enabled = true;
            sprite.color = NormalColor;
        }
        else
        {
            bc.enabled = false;
            sprite.color = DisableColor;
        }
        print(GoogleMobileAd.IsRewardedVideoReady);
    }

    public void ShowRewardedADS()
    {
        print("dsfgsdf");
        GoogleMobileAd.ShowRewardedVideo();
    }


}
