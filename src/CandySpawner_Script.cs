/*
 * Keeps one candy at this spot: one spawns at start, and after a pickup clears isCandy the next
 * spawns 30 seconds later, small for rolls 0–79 of 0–99 (80 percent).
 */
using UnityEngine;

public class CandySpawner_Script : MonoBehaviour {
	
	public bool isCandy;
	private int candyNum;
	public GameObject bigCandy;
	public GameObject smallCandy;
	
	// Use this for initialization
	void Start () {
		MakeCandy();
		isCandy = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (!isCandy) {
			Invoke("MakeCandy", 30);
			// Setting the flag again at once stops Update from queuing a new Invoke every frame.
			isCandy = true;
		}
	}
	void MakeCandy(){
		candyNum = Random.Range (0, 100);
		if(candyNum < 80){
			Instantiate(smallCandy, transform.position, Quaternion.identity);
		} else {
			Instantiate(bigCandy, transform.position, Quaternion.identity);
		}
	}
}
