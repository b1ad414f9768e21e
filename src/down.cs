/*
 * Ends the round through gameover when a Player-tagged object enters this trigger.
 */
using UnityEngine;

public class down : MonoBehaviour {
	game gameScript;
	void Start () {
		gameScript = GameObject.Find ("game").GetComponent<game>();
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			gameScript.gameover();
		}
	}
}
