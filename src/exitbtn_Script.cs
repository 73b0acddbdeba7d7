/*
 * Closes the quiz without a correct answer. It clears the labels and click flags the same way
 * clearbtn_Script does, hides the quiz machine, lowers the camera depth, and restores movement and
 * buttons.
 */
using UnityEngine;

public class exitbtn_Script : MonoBehaviour {
	public Camera quizcamera;
	public GameObject quizmachine, controller;
	public UIButton touchbtn, adbtn, pausebtn;
	public UILabel numlabel0, numlabel1, numlabel2, numlabel3;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void clickexitbtn() {
		numlabel0.text = string.Empty;
		numlabel1.text = string.Empty;
		numlabel2.text = string.Empty;
		numlabel3.text = string.Empty;

		GameManager_Script.clickfirst = false;
		GameManager_Script.clicksecond = false;
		GameManager_Script.clickthird = false;
		GameManager_Script.clickfourth = false;

		quizcamera.depth = -1;
		quizmachine.SetActive (false);
		controller.SetActive (true);
		touchbtn.isEnabled = true;
		adbtn.isEnabled = true;
		pausebtn.isEnabled = true;
		GameManager_Script.clickBatterySwitch = false;
		// Unlike the correct-answer path in controlquizcamera_Script, which checks pausegame, this
		// sets the time scale to 1 and clears pausegame unconditionally.
		Time.timeScale = 1;
		GameManager_Script.pausegame = false;
	}

	
}
