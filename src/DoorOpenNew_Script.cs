using UnityEngine;

public class DoorOpenNew_Script : MonoBehaviour {

	// The door is closed.
	public static bool closedoor;
}
