using UnityEngine;

public class ShowRankingBtnEvent : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The cast throws unless Social.Active is the Google Play Games platform.
	/// </summary>
	public void ClickRankBtn(){
		((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID");
	}

}
