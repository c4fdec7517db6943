/*
 * Signs in to Google Play Games once per run from the start screen. It also offers handlers that
 * show a leaderboard and post the saved high score to it.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using UnityEngine.SceneManagement;

public class LeaderboardsScript : MonoBehaviour {
	
	public String LeaderboardID = "LEADERBOARD_ID_PLACEHOLDER";
	static Action<bool> UploadCallback;
	static Action<bool> RemoveCallback;

	// Use this for initialization
	void Start () {
		// The static flag on StartScreenScript stops the platform from being activated again when
		// the start screen loads a second time.
		if (SceneManager.GetActiveScene ().name == "StartScreen" && StartScreenScript.PlayGamesActivated == false) {
			GooglePlayGames.PlayGamesPlatform.Activate ();
			LogIn ();
			StartScreenScript.PlayGamesActivated = true;
		}
	}

	// Update is called once per frame
	void Update () {
	}

	public void LogIn()    {
		Social.localUser.Authenticate((bool didLogin) => {
			if (didLogin)
			{

			}
		});
	}

	public void OnShowLeaderboard()
	{ 
		((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderboardID);

		GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(LeaderboardID);
	}

	public void OnAddScoreToLeaderboard()
	{
		// Posting is skipped when the user is not signed in. A missing HighScoreInt is reported as
		// 0.
		if(Social.localUser.authenticated)
		{
			Social.ReportScore(PlayerPrefs.GetInt("HighScoreInt"), LeaderboardID, (bool DidAdd) =>
				{
					if(DidAdd)
					{
					}
				});
		}
	}

	public void OnLogOut()
	{
	}
}
