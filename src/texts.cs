using UnityEngine;

/// <summary>
/// Restarts the run when a tap ends over this text.
/// </summary>
public class button_again: MonoBehaviour {
	game Game;
	// Use this for initialization
	void Start () {
		Game = GameObject.Find ("game").GetComponent<game>();
	}
	// Update is called once per frame
	void Update () {
		foreach(Touch touch in Input.touches)
		{ 
			// Acts only on a touch that ends over the text, so taps fire on release.
			if (!guiText.HitTest(touch.position) || touch.phase != TouchPhase.Ended) { 
				continue;
			}
			else if(guiText.HitTest(touch.position) && touch.phase == TouchPhase.Ended){
				Game.gamestart();
			}
		}
	}
}
public class text_currentscore: MonoBehaviour {
	game Game;
	// Use this for initialization
	void Start () {
		Game = GameObject.Find ("game").GetComponent<game>();
	}
	// Update is called once per frame
	void Update () {
		// Refreshes the label from the live score every frame; taps on it have no effect.
		guiText.text = Game.score_current.ToString ();
		foreach(Touch touch in Input.touches)
		{ 
			if (!guiText.HitTest(touch.position) || touch.phase != TouchPhase.Ended) { 
				continue;
			}
			else if(guiText.HitTest(touch.position) && touch.phase == TouchPhase.Ended){
			}
		}
	}
}
/// <summary>
/// Quits the application when a tap ends over this text.
/// </summary>
public class button_close: MonoBehaviour {
	game Game;
	// Use this for initialization
	void Start () {
		Game = GameObject.Find ("game").GetComponent<game>();
	}
	// Update is called once per frame
	void Update () {
		foreach(Touch touch in Input.touches)
		{ 
			if (!guiText.HitTest(touch.position) || touch.phase != TouchPhase.Ended) { 
				continue;
			}
			else if(guiText.HitTest(touch.position) && touch.phase == TouchPhase.Ended){
				Application.Quit();
			}
		}
	}
}
/// <summary>
/// Same release-tap handling as button_again; gamestart both starts and restarts a run.
/// </summary>
public class button_play: MonoBehaviour {
	game Game;
	// Use this for initialization
	void Start () {
		Game = GameObject.Find ("game").GetComponent<game>();
	}
	// Update is called once per frame
	void Update () {
		foreach(Touch touch in Input.touches)
		{ 
			if (!guiText.HitTest(touch.position) || touch.phase != TouchPhase.Ended) { 
				continue;
			}
			else if(guiText.HitTest(touch.position) && touch.phase == TouchPhase.Ended){
				Game.gamestart();
			}
		}
	}
}
public class text_higscore: MonoBehaviour {
	game Game;
	// Use this for initialization
	void Start () {
		Game = GameObject.Find ("game").GetComponent<game>();
	}
	// Update is called once per frame
	void Update () {
		// Reads the saved high score from PlayerPrefs every frame.
		guiText.text = Game.getHigScore ().ToString();
		foreach(Touch touch in Input.touches)
		{ 
			if (!guiText.HitTest(touch.position) || touch.phase != TouchPhase.Ended) { 
				continue;
			}
			else if(guiText.HitTest(touch.position) && touch.phase == TouchPhase.Ended){
			}
		}
	}
}
