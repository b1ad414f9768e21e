using UnityEngine;

public class BigTree : MonoBehaviour {
	game gameScript;
	void Start () {
		gameScript = GameObject.Find ("game").GetComponent<game>();
	}
	
	// Update is called once per frame
	void Update () {
		// Scrolls left at the shared gameSpeed, keeping pace with the obstacles.
		gameObject.transform.position -= new Vector3 (Time.deltaTime * gameScript.gameSpeed,0);
	}
}
