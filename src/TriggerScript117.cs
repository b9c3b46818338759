using UnityEngine;

public class TriggerScript117 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Flags are set on entry only and never cleared here, so leaving keeps them true.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player") {
			
						LevelManager117._inst.Truckreached=true;
						print ("reached");
		}
		else if(col.gameObject.tag=="Exavator")
		{
			LevelManager117._inst.exereached=true;
			print ("reached");
		}
		
	}
}
