using UnityEngine;


public class passwordLabel_Script : MonoBehaviour
{
	private UILabel passLabel;

	// Use this for initialization
	void Start ()
	{
		// Takes the UILabel on this same GameObject; the field is null if there is none.
		passLabel=gameObject.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
