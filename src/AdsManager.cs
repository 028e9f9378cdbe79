/*
 * Passes each request straight to one service call: the AdMob and Chartboost interstitials, a
 * GameAnalytics design event, and the rewardedVideo placement of Unity Ads, whose result comes
 * back to OnVideoResult. Awake stores the component in the static field, and getInstance searches
 * the scene for one only while that field is still null.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;
using GameAnalyticsSDK;

/// <summary>
/// Hands the game's ad and analytics calls on to their services. A rewarded video watched to the end
/// raises OnCompleteRewardVideo.
/// </summary>
public class AdsManager : MonoBehaviour {

	public delegate void RewardVideoAction();
	public static event RewardVideoAction OnCompleteRewardVideo;

	InterstitialAd interstitial;
	static AdsManager _instance=null;

	public static AdsManager getInstance
	{
		get
		{
			if(_instance==null)
			{
				_instance = FindObjectOfType<AdsManager>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
		interstitial = new InterstitialAd ();
	}

	public void ShowAdmobInterstitial()
	{
		interstitial.Show ();
	}

	public void ShowChartboostInterstitial()
	{
		Chartboost.showInterstitial ("Default");
	}

	public void LogCustomEvent(string eventName, float value)
	{
		GameAnalytics.NewDesignEvent (eventName, value);
	}

	public void ShowRewarededVideo()
	{
		Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = OnVideoResult });
	}

	void OnVideoResult(ShowResult result)
	{
		// Any other result raises nothing, and neither does a Finished result when nothing has
		// subscribed.
		if(result == ShowResult.Finished && OnCompleteRewardVideo!=null)
			OnCompleteRewardVideo ();
	}
}
