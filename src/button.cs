/*
 * Switches this GUI texture between button1 and button2 as touches press and lift over it.
 */
using UnityEngine;

public class button : MonoBehaviour {
	public Texture2D button1;
	public Texture2D button2;
	// Use this for initialization
	void Start () {
		guiTexture.texture = button1;
	}
	
	// Update is called once per frame
	void Update () {
		foreach(Touch touch in Input.touches)
		{ 
			if (guiTexture.HitTest(touch.position) && touch.phase != TouchPhase.Ended) { 
				guiTexture.texture = button2;
				// Moves right about 30 units a second while a touch stays inside.
				transform.Translate(Vector3.right * 30 * Time.smoothDeltaTime);
			}
			else if(guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Ended){
				guiTexture.texture = button1;
			}
		}
	}
}
