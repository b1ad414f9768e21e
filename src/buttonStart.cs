using UnityEngine;

public class buttonStart : MonoBehaviour {
	game gameScript;
	void Start () {
		gameScript = GameObject.Find ("game").GetComponent<game>();
	}
	/// <summary>
	/// Runs when an OnTouchBegan message reaches this object; starts or restarts a run.
	/// </summary>
	void OnTouchBegan(){
		gameScript.gamestart ();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
