using UnityEngine;

/// <summary>
/// Sends OnTouchBegan to each active GUI element that a touch begins over.
/// </summary>
public class touchbegan : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		foreach(Touch touch in Input.touches)
		{ 
			if (touch.phase != TouchPhase.Began) { 
				continue;
			}
			foreach(GUIElement element in FindObjectsOfType<GUIElement>()){
				if (element.HitTest(touch.position)) {
					element.SendMessage("OnTouchBegan", null, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
