/*
 * Sets the shared collbattery flag while the object named ControllerPlayer is inside this trigger,
 * and clears collswitch and collwater so only the battery flag is on.
 */
using UnityEngine;

public class Batterycheck_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameManager_Script.collbattery = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col) {
		if(col.gameObject.name == "ControllerPlayer") {
			GameManager_Script.collbattery = true;
			GameManager_Script.collswitch = false;
			GameManager_Script.collwater = false;
		}
	}

	void OnTriggerStay(Collider col) {
		if(col.gameObject.name == "ControllerPlayer") {
			GameManager_Script.collbattery = true;
			GameManager_Script.collswitch = false;
			GameManager_Script.collwater = false;
		}
	}

	/// <summary>
	/// Clears all three flags when any collider leaves, without checking its name.
	/// </summary>
	void OnTriggerExit(Collider col) {
		GameManager_Script.collswitch = false;
		GameManager_Script.collbattery = false;
		GameManager_Script.collwater = false;
	}
}
