/*
 * Polls two shared flags each frame. clickBatterySwitch shows the quiz machine, raises the quiz
 * camera's depth so it draws over lower-depth cameras, and disables movement and buttons.
 * okbtn_Script.iscorrectpassword reverses all of that.
 */
using UnityEngine;

public class controlquizcamera_Script : MonoBehaviour {
	public GameObject quizmachine, movecontroller;
	public Camera quizcamera;
	public UIButton touchbtn, Adbtn, pauseBtn;

	// Use this for initialization
	void Start () {
		quizmachine.SetActive (false);
		quizcamera.depth = -1;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager_Script.clickBatterySwitch == true) {
			quizmachine.SetActive (true);
			quizcamera.depth = 3;
			movecontroller.SetActive (false);
			touchbtn.isEnabled = false;
			Adbtn.isEnabled = false;
			pauseBtn.isEnabled = false;
		}
		// This check runs after the first one in the same frame, so if both flags are true, this
		// block's settings win. It restores the time scale only when pausegame is false.
		if(okbtn_Script.iscorrectpassword == true) {
			quizmachine.SetActive (false);
			quizcamera.depth = -1;
			movecontroller.SetActive (true);
			touchbtn.isEnabled = true;
			Adbtn.isEnabled = true;
			pauseBtn.isEnabled = true;
			GameManager_Script.collbattery = false;
			GameManager_Script.clickBatterySwitch = false;
			if(GameManager_Script.pausegame == false) {
				Time.timeScale = 1;
			}
		}
	}
}
