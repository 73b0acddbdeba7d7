/*
 * Enters the digit 6 into the next free slot of GameManager_Script.passwordnum and displays it on
 * the matching label.
 */
using UnityEngine;

public class numbutton6_Script : MonoBehaviour
{

	public UILabel numlabel0;
	public UILabel numlabel1;
	public UILabel numlabel2;
	public UILabel numlabel3;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Click6Btn(){


		// Example: if no digit has been entered yet, this stores 6 in slot 0, shows "6" on
		// numlabel0 and sets clickfirst. With all four flags true it changes nothing.
		if(!GameManager_Script.clickfirst){
			GameManager_Script.passwordnum[0]=6;
			numlabel0.text=GameManager_Script.passwordnum[0].ToString();
			GameManager_Script.clickfirst=true;
		}
		else if(!GameManager_Script.clicksecond){
			GameManager_Script.passwordnum[1]=6;
			numlabel1.text=GameManager_Script.passwordnum[1].ToString();
			GameManager_Script.clicksecond=true;
		}
		else if(!GameManager_Script.clickthird){
			GameManager_Script.passwordnum[2]=6;
			numlabel2.text=GameManager_Script.passwordnum[2].ToString();
			GameManager_Script.clickthird=true;
		}
		
		else if(!GameManager_Script.clickfourth){
			GameManager_Script.passwordnum[3]=6;
			numlabel3.text=GameManager_Script.passwordnum[3].ToString();
			GameManager_Script.clickfourth=true;
		}
	}
}
