using UnityEngine;

public class EarnExitBtnEvent_Script : MonoBehaviour {
	public GameObject earnExitBtn;
	public CNJoystick controllobj;
	public UIButton pauseBtn;
	public UIButton touchBtn;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Undoes everything clickEarnBtn sets. Each control disabled there must be re-enabled here, or
	/// it stays locked.
	/// </summary>
	public void ClickEarnExitBtn() {
		Time.timeScale = 1;
		earnExitBtn.SetActive (false);
		controllobj.enabled = true;
		pauseBtn.isEnabled = true;
		touchBtn.isEnabled = true;
		GameManager_Script.pausegame = false;
	}
}
