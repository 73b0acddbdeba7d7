/*
 * Big candy pickup that bobs in place; when something tagged Player enters its trigger it plays a
 * sound, adds 50 to the shared score, removes itself after 0.3 seconds and tells its spawner to
 * schedule another candy.
 */
using UnityEngine;

public class BigCandy_Script : MonoBehaviour {
	
	private TweenPosition tp;
	private CandySpawner_Script candySpawer_Script;
	
	private AudioSource candyaudio;
	public AudioClip candyaudioClip;

	// Use this for initialization
	void Start () {
		
		transform.eulerAngles = new Vector3 (0, -90, 30);
		candyaudio = GetComponent<AudioSource>();
		
		tp = gameObject.AddComponent<TweenPosition>();
		tp.from = new Vector3(transform.position.x, this.transform.position.y, transform.position.z);
		tp.to = new Vector3(transform.position.x, this.transform.position.y - 0.2f, transform.position.z);
		tp.duration = 1;
		// PingPong runs from and to back and forth, so the candy bobs 0.2 units down and up, one
		// second each way.
		tp.style = UITweener.Style.PingPong;
		
		tp.Play();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "CandySpawner"){
			candySpawer_Script = col.gameObject.GetComponent<CandySpawner_Script>();
		}
		if(col.gameObject.tag == "Player"){
			candyaudio.PlayOneShot(candyaudioClip);
			Destroy(this.gameObject, 0.3f);
			GameManager_Script.Score += 50;
			// This relies on an earlier trigger with the object named CandySpawner having set the
			// reference.
			candySpawer_Script.isCandy = false;
		}
	}
}
