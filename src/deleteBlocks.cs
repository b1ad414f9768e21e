using UnityEngine;

public class deleteBlocks : MonoBehaviour {

	void onTriggerEnter2D(Collider2D other){
		// Destroys the Collider2D component passed in, not its GameObject.
		Destroy (other);
	}
}
