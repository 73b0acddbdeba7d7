using UnityEngine;

public class CandyStartBtnEvent : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ClickCandyStartBtn(){
		// Loads the scene at build index 31.
		Application.LoadLevel (31);
	}
}
