using UnityEngine;

public class block : MonoBehaviour {
	game gameScript;
	public bool isPassed;
	public float seed;
	public GameObject up;
	public GameObject down;
	// Use this for initialization
	void Start () {

		gameScript = GameObject.Find ("game").GetComponent<game>();
		constructBlock();
	}
	public void constructBlock(){
		float up, down;
		// Float Random.Range stays between its bounds in either order, so up lies in -1..5; e.g.
		// up 3 gives down -1.
		up = Random.Range(5f,-1f);
		down = up - 4; //espaco entre blocos de cima e o de baixo
		seed = up + down;
		this.up.gameObject.transform.position += new Vector3(0,up);
		this.down.gameObject.transform.position += new Vector3(0,down);
	}
	public void pass(){
		// isPassed keeps the same block from scoring twice if the trigger fires again.
		if (!isPassed) {
			gameScript.score_current ++; //atualiza score
			isPassed = true; //marca como finalizado
		}
	}
	public void playerHit(){
		//show global game over
		gameScript.gameover ();
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			pass();
		}
	}
	// Update is called once per frame
	void Update () {
		if (!gameScript.over) {
			gameObject.transform.position -= new Vector3 (Time.deltaTime * gameScript.gameSpeed,0);
		}
		// started stays true until game's next Update clears it, so every live block removes
		// itself on restart.
		if (gameScript.started) {
			Destroy (gameObject);
		}
	}
}
