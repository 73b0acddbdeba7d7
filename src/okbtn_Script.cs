/*
 * Checks the four-digit entry built by the number buttons against the current stage's password and
 * shows the result. clickOKbtn hides the button object and the digit labels, then runs the checker
 * chosen by GameManager_Script.stageNum. It then starts Pause, which freezes game time for half a
 * second of real time before removetext restores the display and clears the entry flags. On a
 * match, the exit objects appear, a success effect is spawned and the battery collider is switched
 * off. On a mismatch, only the label text changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class okbtn_Script : MonoBehaviour
{
	
	/// <summary>
	/// Shows GOOD or WRONG after a check. Start and removetext empty it again.
	/// </summary>
	public UILabel resultLabel;
	public UILabel numlabel0;
	public UILabel numlabel1;
	public UILabel numlabel2;
	public UILabel numlabel3;
	/// <summary>
	/// Hidden from the OK press until removetext runs, together with the four digit labels.
	/// </summary>
	public GameObject buttonobj;

	public GameObject successEffect;
	public UISlider batteryslider;
	/// <summary>
	/// Deactivated on a correct password, and never reactivated by this class.
	/// </summary>
	public GameObject batterycollider;

	//batterycollider will not be active when it is correct password
	public static bool iscorrectpassword;

	public GameObject ExitObj;
	public GameObject exitAlarm;

	


	// Use this for initialization
	void Start ()
	{
		resultLabel.text=string.Empty;
		// Static, so it is reset here rather than relying on its default. The exit objects stay
		// hidden until a correct entry.
		iscorrectpassword=false;
		ExitObj.SetActive(false);
		exitAlarm.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	//for pausing game p seconds
	IEnumerator Pause(float p){
		// Scaled time stops here, so the wait below uses realtimeSinceStartup, which keeps
		// advancing. WaitForSeconds would not finish at timeScale 0.
		Time.timeScale = 0;
		float pauseEndTime = Time.realtimeSinceStartup + p;
		while (Time.realtimeSinceStartup < pauseEndTime){
			// Yields one frame per loop. The coroutine keeps running while timeScale is 0.
			yield return 1;
		}
		removetext();
		Time.timeScale = 1;
	}
	
	public void clickOKbtn(){

		buttonobj.SetActive(false);
		numlabel0.enabled=false;
		numlabel1.enabled=false;
		numlabel2.enabled=false;
		numlabel3.enabled=false;
		
		// A stage outside 1 to 7 only logs a message: the result label stays empty, but the pause
		// and reset below still run.
		switch(GameManager_Script.stageNum){
		case 1:
			checkstage1();
			break;
		case 2:
			checkstage2();
			break;
		case 3:
			checkstage3();
			break;
		case 4:
			checkstage4();
			break;
		case 5:
			checkstage5();
			break;
		case 6:
			checkstage6();
			break;
		case 7:
			checkstage7();
			break;
		default:
			Debug.Log("default stage");
			break;
		}

		// Started last, so the checker's text stays visible for 0.5 s of real time. Example: if OK
		// is pressed at real time 10.0, the reset happens on the first frame at or after 10.5.
		StartCoroutine(Pause(0.5f));
	}

	/// <summary>
	/// Compares slot by slot and stops at the first mismatch. Example: an entry of 1,2,3,4 against
	/// a password of 1,2,9,4 passes two checks and fails the third, so WRONG is shown. Unfilled
	/// slots still hold whatever passwordnum last contained, because removetext clears only the
	/// flags and labels.
	/// </summary>
	void checkstage1(){
		if(GameManager_Script.passwordnum[0]==GameManager_Script.stage1password[0]){
			if(GameManager_Script.passwordnum[1]==GameManager_Script.stage1password[1]){
				if(GameManager_Script.passwordnum[2]==GameManager_Script.stage1password[2]){
					if(GameManager_Script.passwordnum[3]==GameManager_Script.stage1password[3]){
						resultLabel.text="GOOD";
						// No later WRONG entry clears these flags. Only Start resets
						// iscorrectpassword.
						GameManager_Script.iscorrect=true;
						ExitObj.SetActive(true);
						exitAlarm.SetActive(true);
						Instantiate(successEffect);
						batterycollider.SetActive(false);
						iscorrectpassword=true;
						GameManager_Script.pausegame=false;
						
					}else{
						resultLabel.text="WRONG";
					}
				}else{
					resultLabel.text="WRONG";
				}
			}else{
				resultLabel.text="WRONG";
			}
		}else{
			resultLabel.text="WRONG";
		}
	}

	/// <summary>
	/// Same chain as checkstage1, but against stage2password. The success steps are repeated in all
	/// seven checkers, so any change to them must be made in each one.
	/// </summary>
	void checkstage2(){
		if(GameManager_Script.passwordnum[0]==GameManager_Script.stage2password[0]){
			if(GameManager_Script.passwordnum[1]==GameManager_Script.stage2password[1]){
				if(GameManager_Script.passwordnum[2]==GameManager_Script.stage2password[2]){
					if(GameManager_Script.passwordnum[3]==GameManager_Script.stage2password[3]){
						resultLabel.text="GOOD";
						GameManager_Script.iscorrect=true;
						ExitObj.SetActive(true);
						exitAlarm.SetActive(true);
						Instantiate(successEffect);
						batterycollider.SetActive(false);
						iscorrectpassword=true;
						GameManager_Script.pausegame=false;
					}else{
						resultLabel.text="WRONG";
					}
				}else{
					resultLabel.text="WRONG";
				}
			}else{
				resultLabel.text="WRONG";
			}
		}else{
			resultLabel.text="WRONG";
		}
	}

	void checkstage3(){
		if(GameManager_Script.passwordnum[0]==GameManager_Script.stage3password[0]){
			if(GameManager_Script.passwordnum[1]==GameManager_Script.stage3password[1]){
				if(GameManager_Script.passwordnum[2]==GameManager_Script.stage3password[2]){
					if(GameManager_Script.passwordnum[3]==GameManager_Script.stage3password[3]){
						resultLabel.text="GOOD";
						GameManager_Script.iscorrect=true;
						ExitObj.SetActive(true);
						exitAlarm.SetActive(true);
						Instantiate(successEffect);
						batterycollider.SetActive(false);
						iscorrectpassword=true;
						GameManager_Script.pausegame=false;
					}else{
						resultLabel.text="WRONG";
					}
				}else{
					resultLabel.text="WRONG";
				}
			}else{
				resultLabel.text="WRONG";
			}
		}else{
			resultLabel.text="WRONG";
		}
	}

	void checkstage4(){
		if(GameManager_Script.passwordnum[0]==GameManager_Script.stage4password[0]){
			if(GameManager_Script.passwordnum[1]==GameManager_Script.stage4password[1]){
				if(GameManager_Script.passwordnum[2]==GameManager_Script.stage4password[2]){
					if(GameManager_Script.passwordnum[3]==GameManager_Script.stage4password[3]){
						resultLabel.text="GOOD";
						GameManager_Script.iscorrect=true;
						ExitObj.SetActive(true);
						exitAlarm.SetActive(true);
						Instantiate(successEffect);
						batterycollider.SetActive(false);
						iscorrectpassword=true;
						GameManager_Script.pausegame=false;
					}else{
						resultLabel.text="WRONG";
					}
				}else{
					resultLabel.text="WRONG";
				}
			}else{
				resultLabel.text="WRONG";
			}
		}else{
			resultLabel.text="WRONG";
		}
	}

	void checkstage5(){
		if(GameManager_Script.passwordnum[0]==GameManager_Script.stage5password[0]){
			if(GameManager_Script.passwordnum[1]==GameManager_Script.stage5password[1]){
				if(GameManager_Script.passwordnum[2]==GameManager_Script.stage5password[2]){
					if(GameManager_Script.passwordnum[3]==GameManager_Script.stage5password[3]){
						resultLabel.text="GOOD";
						GameManager_Script.iscorrect=true;
						ExitObj.SetActive(true);
						exitAlarm.SetActive(true);
						Instantiate(successEffect);
						batterycollider.SetActive(false);
						iscorrectpassword=true;
						GameManager_Script.pausegame=false;
					}else{
						resultLabel.text="WRONG";
					}
				}else{
					resultLabel.text="WRONG";
				}
			}else{
				resultLabel.text="WRONG";
			}
		}else{
			resultLabel.text="WRONG";
		}
	}

	void checkstage6(){
		if(GameManager_Script.passwordnum[0]==GameManager_Script.stage6password[0]){
			if(GameManager_Script.passwordnum[1]==GameManager_Script.stage6password[1]){
				if(GameManager_Script.passwordnum[2]==GameManager_Script.stage6password[2]){
					if(GameManager_Script.passwordnum[3]==GameManager_Script.stage6password[3]){
						resultLabel.text="GOOD";
						GameManager_Script.iscorrect=true;
						ExitObj.SetActive(true);
						exitAlarm.SetActive(true);
						Instantiate(successEffect);
						batterycollider.SetActive(false);
						iscorrectpassword=true;
						GameManager_Script.pausegame=false;
					}else{
						resultLabel.text="WRONG";
					}
				}else{
					resultLabel.text="WRONG";
				}
			}else{
				resultLabel.text="WRONG";
			}
		}else{
			resultLabel.text="WRONG";
		}
	}

	void checkstage7(){
		if(GameManager_Script.passwordnum[0]==GameManager_Script.stage7password[0]){
			if(GameManager_Script.passwordnum[1]==GameManager_Script.stage7password[1]){
				if(GameManager_Script.passwordnum[2]==GameManager_Script.stage7password[2]){
					if(GameManager_Script.passwordnum[3]==GameManager_Script.stage7password[3]){
						resultLabel.text="GOOD";
						GameManager_Script.iscorrect=true;
						ExitObj.SetActive(true);
						exitAlarm.SetActive(true);
						Instantiate(successEffect);
						batterycollider.SetActive(false);
						iscorrectpassword=true;
						GameManager_Script.pausegame=false;
					}else{
						resultLabel.text="WRONG";
					}
				}else{
					resultLabel.text="WRONG";
				}
			}else{
				resultLabel.text="WRONG";
			}
		}else{
			resultLabel.text="WRONG";
		}
	}
	

	/// <summary>
	/// Called only from Pause, after the result delay. Shows the hidden object and labels again,
	/// blanks the labels and clears all four flags, so the next digit fills slot 0. The passwordnum
	/// values are left in place and get overwritten slot by slot.
	/// </summary>
	void removetext(){
		resultLabel.text=string.Empty;
		buttonobj.SetActive(true);
		numlabel0.enabled=true;
		numlabel1.enabled=true;
		numlabel2.enabled=true;
		numlabel3.enabled=true;
		numlabel0.text=string.Empty;
		numlabel1.text=string.Empty;
		numlabel2.text=string.Empty;
		numlabel3.text=string.Empty;
		GameManager_Script.clickfirst=false;
		GameManager_Script.clicksecond=false;
		GameManager_Script.clickthird=false;
		GameManager_Script.clickfourth=false;
	}


}
