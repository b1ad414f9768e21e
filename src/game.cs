/*
 * Holds the round state that other scripts read: score, the over, inGame and started flags, and
 * gameSpeed. Update picks the GameOver, GamePlay or Menu panel from those flags and spawns blocks
 * through the blockspawner about once a second, by a random roll during play. gamestart clears
 * blocks and resets the round; started then stays true only until the next Update of an unfinished
 * round. gameover saves the high score to PlayerPrefs.
 */
using UnityEngine;

public class game : MonoBehaviour {
	public float gameSpeed = 5;
	public GUIStyle scoreStyle;
	public GUIStyle labelNormal;
	public GUIStyle labelSmale;
	public int score_current = 0;
	public bool display = true;
	public GameObject BlockNormal;
	public bool over = false;
	public bool inGame = false;
	public bool started = false;
	public bool undead = false;
	public bool touched = false;
	private bool touchedlast = false;
	private float nextSpawn = 0; //proximo spawn
	private float spawnTime = 0; //tempo desde o ultimo spawn
	public Color FontColor;
	public GameObject GameOver, GamePlay,Menu,Normal;
	blockspawner BlockSpawner;
	void Start () {
		over = false;
		inGame = false;
		BlockSpawner = GameObject.Find ("blockspawner").GetComponent<blockspawner> ();
	}
	public void gameover(){
		// With undead set, hits leave the round running and write no high score.
		if(undead == true){
			return;
		}
		over = true;
		inGame = true;
		//Update HighScore
		if (PlayerPrefs.GetInt ("higscore") < score_current) {
			PlayerPrefs.SetInt("higscore",score_current);
		}
	}
	public void spawnBlockNormal(){
		BlockSpawner.spawnBlock ("blocknormal", 10);
	}
	public void spawnBlockClear(){
	
	}
	public void gamestart(){//restart ou iniciar
		BlockSpawner.clearAllBlocks();
		started = true;
		over = false;
		inGame = true;
		score_current = 0;
		nextSpawn = 0; //proximo spawn
		spawnTime = 0; //tempo desde o ultimo spawn
	}
	public int getHigScore(){
		return PlayerPrefs.GetInt ("higscore");
	}
	/// <summary>
	/// Returns true only on the first frame a touch is active: three held frames give true, false,
	/// false, and lifting then touching again gives true.
	/// </summary>
	public bool getScreenToched(){
		bool retorno = false;
		int temptouch = 0;
		foreach (Touch touch in Input.touches) {
			if (touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended) {
				temptouch ++;
			}
		}
		if (temptouch > 0) {
			touched = true;
			retorno = true;
		} else {
			touched = false;
		}
		if (touched) {
			if (!touchedlast) {
				touchedlast = true;
				retorno = true;
			} else {
				touchedlast = true;
				retorno = false;
			}
		} else {
			touchedlast = false;
		}

		return retorno;
	}
	// Update is called once per frame
	void Update () {
		if (inGame) {
			if (over) {
				GameOver.SetActive(true);
				GamePlay.SetActive(false);
				Menu.SetActive(false);
				Normal.SetActive(true);
			} else {

				GameOver.SetActive(false);
				GamePlay.SetActive(true);
				Menu.SetActive(false);
				Normal.SetActive(true);
				spawnTime += Time.deltaTime;
				started = false;
				// nextSpawn rises by one at each roll, giving about one roll per second of
				// spawnTime.
				if (spawnTime > nextSpawn){
					nextSpawn ++;
					int typeofspawn;
					// At score 20 the roll is 0 to 799, so a block comes 500 out of 800 times;
					// from score 50 it is 0 to 504, and exactly 500 spawns nothing.
					if(score_current<50){
						typeofspawn = Random.Range (0,1000-(score_current*10));
					}else{
						typeofspawn = Random.Range(0,500+5);
					}
					if (typeofspawn <500){
						//spawn block
						spawnBlockNormal();
					}
					if(typeofspawn > 500){
						//spawn bonus
						spawnBlockClear();
					}
				}
			}
		} else {
			started = false;
			GameOver.SetActive(false);
			GamePlay.SetActive(false);
			Menu.SetActive(true);
			Normal.SetActive(true);
			spawnTime += Time.deltaTime;
			if (spawnTime > nextSpawn){
				nextSpawn ++;
					spawnBlockNormal();
			}
		}
	}
	void OnGUI(){

		if (display) {
			if (inGame){
			if(over){
				GUI.Label(new Rect(Screen.width/2-50-23, Screen.height/2 - 25,100f,50f),score_current.ToString(),scoreStyle);
				GUI.Label(new Rect(Screen.width/2-50-70, Screen.height/2 - 25+35,100f,50f),"Again!",labelNormal);
				}else{
				GUI.Label(new Rect(Screen.width/2-50, Screen.height/2 - 25,100f,50f),score_current.ToString(),scoreStyle);
				}
			}else{
				GUI.Label(new Rect(Screen.width/2-50, Screen.height/2 - 25,100f,50f),"Play!",labelNormal);
			}
			GUI.Label(new Rect(Screen.width-150, Screen.height-25,100f,50f),"Recorde: "+PlayerPrefs.GetInt("higscore"),labelSmale);
		}
	}
}
