using UnityEngine;

public class EarnBtnEvent_Script : MonoBehaviour {
	public GameObject earnExitBtn;
	public CNJoystick controllobj;
	public UIButton pauseBtn;
	public UIButton touchBtn;

	// Use this for initialization
	void Start () {
		earnExitBtn.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void clickEarnBtn() {
		Time.timeScale = 0;
		// Flagging the pause stops the correct-code path from resetting the time scale while
		// paused.
		GameManager_Script.pausegame = true;
		earnExitBtn.SetActive (true);
		controllobj.enabled = false;
		pauseBtn.isEnabled = false;
		touchBtn.isEnabled = false;
	}
}
