using UnityEngine;

public class deleteBlocks : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		// Removes the object that entered, such as a block leaving the screen.
		Destroy (other.gameObject);
	}
}
