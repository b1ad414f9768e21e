using UnityEngine;

/// <summary>
/// Only carries a flag; it has no per-frame behaviour.
/// </summary>
public class BackgroundObject : MonoBehaviour {
	public bool displayEnabled = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
