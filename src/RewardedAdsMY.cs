/*
 * Unity component whose Start method and three rewarded-video handler methods have empty bodies.
 */
using UnityEngine;

public class RewardedAdsMY : MonoBehaviour
{

    void Start()
    {
    }

    void HandleOnRewardedVideoLoaded()
    {
    }

    void HandleOnRewardedVideoAdOpen()
    {
    }

    void HandleOnRewardedVideoAdClosed()
    {
    }
}
