using UnityEngine;

public class block_panel : MonoBehaviour {
	//classe para controle de hit no block
	public block BlockMain;
	/// <summary>
	/// Player contact with an obstacle piece ends the run through BlockMain.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			BlockMain.playerHit();
		}
	}
}
