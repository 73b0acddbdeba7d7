using UnityEngine;

public class ScoreLabel_Script : MonoBehaviour {
	
	private UILabel scoreLabel;
	
	// Use this for initialization
	void Start () {
		scoreLabel = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Rewritten every frame so the label follows the static score.
		scoreLabel.text = GameManager_Script.Score.ToString ();
	}
}
