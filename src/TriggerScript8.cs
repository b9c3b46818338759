/*
 * Counts "Snowparticles" colliders entering a "Gamecomplete"-tagged trigger in LevelManager8's
 * shared Doneval; only the first such entry sets the level-complete flag.
 */
using UnityEngine;

public class TriggerScript8 : MonoBehaviour {
	public int snowmoved;
	void Start () {
		snowmoved=0;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider col){
		
				print("enter "+col.gameObject.tag);
				print("in "+gameObject.tag);
		if (col.gameObject.tag == "Snowparticles"&& gameObject.tag=="Gamecomplete") {
			    LevelManager8._inst.Doneval++;
			print("up");
			if(LevelManager8._inst.Doneval==1)
			{GameController.comptri = true;}
				}
		
		}
	
}
