/*
 * Spawns a BigTreeObject at BackgroundSpawn's position every BigTreeSpawnTime seconds, starting on
 * the first frame.
 */
using UnityEngine;

public class Background : MonoBehaviour {
	game gameScript;
	public GameObject BackgroundSpawn;
	public GameObject BigTreeObject;
	public float BigTreeSpawnTime;
	private float BigTreeSpawnTimeNext;
	private float spawnTime;
	void Start () {
		gameScript = GameObject.Find ("game").GetComponent<game>();
	}

	void Update () {
		spawnTime += Time.deltaTime;
		if ( spawnTime > BigTreeSpawnTimeNext){
			// Advancing the deadline instead of resetting the clock keeps spawns on a fixed
			// schedule.
			BigTreeSpawnTimeNext += BigTreeSpawnTime;
			Object.Instantiate(BigTreeObject,BackgroundSpawn.gameObject.transform.position,BackgroundSpawn.gameObject.transform.rotation);
		}
	}
}
