using UnityEngine;

public class CandyEndingHomeBtnEvent : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void clickHomeBtn(){
		// Returns to the scene at build index 1.
		Application.LoadLevel (1);
	}
}
