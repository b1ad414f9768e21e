using UnityEngine;
using System.Collections.Generic;

public class blockspawner : MonoBehaviour {
	public GameObject BlockNormal;

	public List<Object> Blocks;
	// Use this for initialization
	void Start () {
	}
	public void spawnBlock(string type,float lifetime){
		//instatiando eum novo cano
		if (type == "blocknormal") {
			Blocks.Add(Instantiate(BlockNormal,gameObject.transform.position,gameObject.transform.rotation));

		}
	}
	public void clearAllBlocks(){
		foreach (GameObject k in Blocks) {
			Destroy (k);
		}
		// Emptying the list keeps destroyed blocks out of the next restart's pass.
		Blocks.Clear ();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
