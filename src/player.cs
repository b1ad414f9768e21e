using UnityEngine;

public class player : MonoBehaviour {
	public game gameScript;
	private float yu = 0;
	private float ryu;
	private float ryu_max = -72.25f;
	/// <summary>
	/// ryu is the z rotation in degrees; each jump resets it to ryu_min.
	/// </summary>
	private float ryu_min = 21.6f;
	public float jumpHeight = 13;
	public float fallSpeed = 1;
	// Use this for initialization
	void Start () {
	
	}
	void reset(){
		yu = 0;
		ryu = ryu_min;
		gameObject.transform.position = new Vector3 (0,0);
	}

	void jump(){
		yu = jumpHeight;
		ryu = ryu_min;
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
				Vector3 v = new Vector3 (0,Time.deltaTime*yu);
				gameObject.transform.position += v;
				// yu drops by fallSpeed each 60th of a second, at any frame rate; from jumpHeight 13
				// it reaches zero after 13 of them.
				yu -= fallSpeed * 60 * Time.deltaTime;
				gameObject.transform.eulerAngles = new Vector3 (transform.transform.eulerAngles.x,gameObject.transform.eulerAngles.y,ryu);
				// Since ryu_min exceeds ryu_max this reduces to ryu >= ryu_max, so tilt stops about
				// 21.6 - 96 = -74.4; it turns 3 degrees each 60th of a second.
				if (ryu >= ryu_max || ryu >= ryu_min){
					ryu -= 3 * 60 * Time.deltaTime;
				}
			}
		} else {
			// Keeps the player far above the view while in the menu.
			gameObject.transform.position = new Vector3(0,200);
		}
	}
}
