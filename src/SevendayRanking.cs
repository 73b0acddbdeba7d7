using UnityEngine;

public class SevendayRanking : MonoBehaviour
{
	private int score; 
	
	// Use this for initialization
	void Awake ()
	{
		// Makes Google Play Games the Social backend before Start uses it.
		GooglePlayGames.PlayGamesPlatform.Activate();
	}
	
	void Start()
	{
		
		// Score is read once at start. Nothing is reported if sign-in fails.
		score = GameManager_Script.Score;
		Social.localUser.Authenticate ((bool success) => {
			if(success){
				Social.ReportScore(score, "LEADERBOARD_ID", (bool succeed) =>{});
			}      
		});
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
