// Stand-in for the ads and sharing service: it shows no ad and shares nothing; each call prints
// what it would do.
using UnityEngine;

public enum GameState { LEVEL_FAIL }

public class IGamesAdsManager
{
	public static IGamesAdsManager Instance = new IGamesAdsManager();

	public void ShowAd(GameState state)
	{
		Debug.Log("Ads: shows the ad for " + state);
	}

	public void HideGplus()
	{
		Debug.Log("Ads: hides the Google+ button");
	}

	public void Share()
	{
		Debug.Log("Ads: shares the game");
	}
}
