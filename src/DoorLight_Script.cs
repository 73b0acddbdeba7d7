/*
 * Colours this object as a door indicator: after switch 2 is clicked it turns red if the door is
 * closed, otherwise green, and plays a sound. The static changelight flag then blocks further
 * changes, and the colour returns to green whenever the battery slider is at zero or below.
 */
using UnityEngine;

public class DoorLight_Script : MonoBehaviour {

	public static bool changelight;
	public UISlider batteryus;

	private AudioSource dooraudio;
	public AudioClip doorclip;
	// Use this for initialization

	void Start () { 
		renderer.material.color = new Color (0, 1, 0.3f, 1);
		dooraudio = GetComponent<AudioSource>();
		changelight = false;
	}
	
	// Update is called once per frame
	void Update () {
		// changelight is static, so one instance's change latches all instances, and any
		// instance's Start resets it.
		if (changelight == false) {
			Debug.Log("GameManager_Script.clickSwitch2 : " + GameManager_Script.clickSwitch2);
			if(GameManager_Script.clickSwitch2 == true){
				Debug.Log("DoorOpenNew_Script.closedoor : " + DoorOpenNew_Script.closedoor);
				
				if(DoorOpenNew_Script.closedoor == true){
					changeredcolor ();
				}else{
					changegreencolor ();
					
				}
			}
		}

		if(batteryus.value <= 0){
			renderer.material.color = new Color (0, 1, 0.3f, 1);
		}
	}
	void changegreencolor(){
		renderer.material.color = new Color (0, 1, 0.3f, 1);
		changelight =true;
		dooraudio.PlayOneShot(doorclip);
	}
	void changeredcolor(){
		renderer.material.color = new Color (1, 0.1f, 0, 1);
		changelight =true;
		dooraudio.PlayOneShot(doorclip);
	}
}
