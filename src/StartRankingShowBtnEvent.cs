using UnityEngine;

public class StartRankingShowBtnEvent : MonoBehaviour {
	
	void Awake ()
	{
		// Activation must come before the cast to PlayGamesPlatform in the click handler.
		GooglePlayGames.PlayGamesPlatform.Activate();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ClickShowRankBtn(){
		
		// The leaderboard opens only after sign-in succeeds.
		Social.localUser.Authenticate ((bool success) => {
			if(success){
				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID");
			}
		});
	}
}
