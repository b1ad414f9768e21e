using UnityEngine;

public class player : MonoBehaviour {
	public game gameScript;
	private float ySpeed = 0;
	private float tilt;
	private float tilt_max = -72.25f;
	/// <summary>
	/// tilt is the z rotation in degrees; each jump resets it to tilt_min.
	/// </summary>
	private float tilt_min = 21.6f;
	public float jumpHeight = 13;
	public float fallSpeed = 1;
	// Use this for initialization
	void Start () {
	
	}
	void reset(){
		ySpeed = 0;
		tilt = tilt_min;
		gameObject.transform.position = new Vector3 (0,0);
	}

	void jump(){
		ySpeed = jumpHeight;
		tilt = tilt_min;
	}
	// Update is called once per frame
	void Update () {
		// A restart resets position, speed and tilt.
		if (gameScript.started) {
			reset ();
		}
		if (gameScript.inGame) {
			if(gameScript.over){
			}else{
				
				if(Input.GetButtonDown("Jump")){
					jump();
				}
				if(gameScript.getScreenToched()){
					jump();
				}
				gameObject.transform.position += new Vector3 (0,Time.deltaTime*ySpeed);
				// ySpeed drops by fallSpeed each 60th of a second, at any frame rate; from jumpHeight
				// 13 it reaches zero after 13 of them.
				ySpeed -= fallSpeed * 60 * Time.deltaTime;
				gameObject.transform.eulerAngles = new Vector3 (gameObject.transform.eulerAngles.x,gameObject.transform.eulerAngles.y,tilt);
				// Since tilt_min exceeds tilt_max this reduces to tilt >= tilt_max, so tilt stops
				// about 21.6 - 96 = -74.4; it turns 3 degrees each 60th of a second.
				if (tilt >= tilt_max || tilt >= tilt_min){
					tilt -= 3 * 60 * Time.deltaTime;
				}
			}
		} else {
			// Keeps the player far above the view while in the menu.
			gameObject.transform.position = new Vector3(0,200);
		}
	}
}
