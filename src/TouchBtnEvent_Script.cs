using UnityEngine;

public class TouchBtnEvent_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Uses what the player stands at: at the battery, it opens the quiz machine.
	/// </summary>
	public void clickTouchBtn() {
		if(GameManager_Script.collbattery == true) {
			GameManager_Script.clickBatterySwitch = true;
		}
	}
}
