/*
 * Tracks presence in this trigger in LevelManager4: a staying "Exavator" sets Exareached and
 * deactivates this object, a staying "Player" sets Truckreached, and exits clear them.
 */
using UnityEngine;

public class TriggerScript4 : MonoBehaviour {
	public int colvalue;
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
	/// Enter only logs; the flags come from Stay, which repeats every physics step while
	/// overlapping.
	/// </summary>
	void OnTriggerStay(Collider col){
		if (col.gameObject.tag == "Exavator") {
			gameObject.SetActive (false);
			LevelManager4._inst.Exareached = true;
		} else if (col.gameObject.tag == "Player") {
			LevelManager4._inst.Truckreached = true;
			
			print ("reached");
		}
		
	}
	void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "Exavator") {
			LevelManager4._inst.Exareached = false;
			
		} else if (col.gameObject.tag == "Player") {
			LevelManager4._inst.Truckreached = false;
			print ("reached");
		}
		
	}
}
