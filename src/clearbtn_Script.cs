/*
 * Empties the four number labels and resets the shared clickfirst through clickfourth flags, so
 * input starts over from its initial state.
 */
using UnityEngine;

public class clearbtn_Script : MonoBehaviour {

	public UILabel numlabel0, numlabel1, numlabel2, numlabel3;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void clickclearbtn() {
		numlabel0.text = string.Empty;
		numlabel1.text = string.Empty;
		numlabel2.text = string.Empty;
		numlabel3.text = string.Empty;

		GameManager_Script.clickfirst = false;
		GameManager_Script.clicksecond = false;
		GameManager_Script.clickthird = false;
		GameManager_Script.clickfourth = false;
	}
}
