/*
 * While anything stays inside, it schedules LevelManager1's dust storm; a "Snowparticle1" collider
 * also schedules the LevelsSnow-to-LevelsSnow1 swap at eight seconds and completion at eleven.
 */
using UnityEngine;

public class snoww : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerStay(Collider col){


		if (col.gameObject.tag=="Snowparticle1")
		{
			print ("abc");
			// Stay repeats each physics step, so these delayed calls are queued again every step.
			Invoke("storm",1.2f);
			Invoke("levelSnowdelay",8f);
			Invoke("complete",11f);	

		}
		else{
					print ("xyz");
				Invoke("storm",1f);
			}


	}
	void storm(){
		LevelManager1._inst.DustStorm.SetActive(true);
	}
	void  storm1()
	{
		LevelManager1._inst.DustStorm.SetActive(false);

	}
	void levelSnowdelay(){
		LevelManager1._inst.LevelsSnow.SetActive(false);
		LevelManager1._inst.LevelsSnow1.SetActive(true);
	}


	void complete(){
	
		GameController.comptri = true; 
	}
}
