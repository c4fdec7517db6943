using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class UnityAds : MonoBehaviour
{
    //The rewarded videos of the loaded scene, beside its GUIControls or StartScreenScript
    public static UnityAds RewardedVideo;

    void Start()
    {
        RewardedVideo = this;
    }

    //Each video sets the watched flag that the script beside it reads in its Update
    public void ShowGemsAd()
    {
        ShowRewardedVideo(delegate
        {
            if (gameObject.GetComponent<GUIControls>() != null)
            {
                gameObject.GetComponent<GUIControls>().WatchedGemsVideo = true;
            }
            else
            {
                gameObject.GetComponent<StartScreenScript>().WatchedGemsVideo = true;
            }
        });
    }

    public void ShowCoinsAd()
    {
        ShowRewardedVideo(delegate
        {
            if (gameObject.GetComponent<GUIControls>() != null)
            {
                gameObject.GetComponent<GUIControls>().WatchedCoinsVideo = true;
            }
            else
            {
                gameObject.GetComponent<StartScreenScript>().WatchedCoinsVideo = true;
            }
        });
    }

    public void ShowDoubleRewardsAd()
    {
        ShowRewardedVideo(delegate { gameObject.GetComponent<GUIControls>().WatchedDoubleRewardsVideo = true; });
    }

    public void ShowContinuePlayingAd()
    {
        ShowRewardedVideo(delegate { gameObject.GetComponent<GUIControls>().WatchedContinuePlayingVideo = true; });
    }

    //Reward only a video watched to the end, not a skipped or failed one
    void ShowRewardedVideo(Action Rewarded)
    {
        Advertisement.Show("rewardedVideo", new ShowOptions
        {
            resultCallback = delegate (ShowResult Result)
            {
                if (Result == ShowResult.Finished)
                {
                    Rewarded();
                }
            }
        });
    }
}
