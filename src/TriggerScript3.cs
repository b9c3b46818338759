using UnityEngine;

public class TriggerScript3 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player") {
						LevelManager3._inst.Truckreached=true;		
						// Destroying the zone means the arrival is reported only once.
						Destroy(gameObject);
						print ("reached");
		}
		
	}
	
	
}
