/*
 * Mirrors presence in this trigger into LevelManager1: a staying "Exavator" sets Exareached and
 * deactivates this object, a staying "Player" sets Truckreached, and an exit clears the matching
 * flag.
 */
using UnityEngine;

public class TriggerScript1 : MonoBehaviour {
	public int colvalue;
	// Use this for initialization
	void Start () {
				
			
			}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Exavator") {
						
				} else if (col.gameObject.tag == "Player") {
			
			print ("reached");
				}
		
	}
	/// <summary>
	/// Stay runs each physics step while the colliders overlap, so the flags are set again and
	/// again.
	/// </summary>
	void OnTriggerStay(Collider col){
		if (col.gameObject.tag == "Exavator") {
						gameObject.SetActive (false);
						LevelManager1._inst.Exareached = true;
			
				} else if (col.gameObject.tag == "Player") {
						LevelManager1._inst.Truckreached = true;
						print ("reached");
				}
		
	}
	void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "Exavator") {
			LevelManager1._inst.Exareached = false;
			
		} else if (col.gameObject.tag == "Player") {
			LevelManager1._inst.Truckreached = false;
			print ("reached");
		}
		
	}
}
