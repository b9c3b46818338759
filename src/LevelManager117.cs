/*
 * Runs a two-stage level with no intro. Start shows the objective and the truck controls. While
 * Truckreached is set, a bar fills for 4.5 seconds; the excavator LevelTrucks[1] then takes the
 * place of LevelTrucks[2] with its own camera and controls. Otherwise, while exereached is set, a
 * second fill sets GameController.comptri, which ends the level. Truckreached takes priority,
 * because exereached is checked only while it is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager117 : MonoBehaviour {

	public GameObject[] LevelTrucks;


	public Image Loading;
	public bool Truckreached;
	public GameObject[] Reachpos;

	public bool exereached;
	public static LevelManager117 _inst;
	void Start() {
		Truckreached = false;
		
		_inst = this;

		GameController._instance.Controls [3].SetActive (true);
		GameController._instance.RCCCamera.SetActive (true);

		GameController._instance.Objectivetxt.text = GameController._instance.Objectivelevels [GameController._instance.LevelNo];
		GameController._instance.Panels [4].SetActive (true);
		GameController._instance.Presentvahicle = LevelTrucks [0];
		// Keeps the excavator's camera child off until the stage swap turns it back on.
		LevelTrucks [1].transform.GetChild (LevelTrucks[1].transform.childCount - 1).gameObject.SetActive (false);
	}
	
	void Update(){
		if (Truckreached) {

			if (!Loading.gameObject.activeInHierarchy) {
				Loading.gameObject.SetActive (true);
			}
			Loading.fillAmount += Time.deltaTime * 0.2f;
			if (Loading.fillAmount >= 0.9) {
				// Clearing the flag makes the swap happen once.
				Truckreached=false;
				GameController._instance.Controls [3].SetActive (false);
				Reachpos [0].SetActive (false);
				Reachpos [1].SetActive (true);
				LevelTrucks[0].SetActive(false);
				LevelTrucks[1].SetActive(true);
				LevelTrucks[2].SetActive(false);
			// Places the excavator where the now-disabled LevelTrucks[2] stood.
			LevelTrucks[1].transform.position=LevelTrucks[2].transform.position;

				GameController._instance.RCCCamera.SetActive (false);
				LevelTrucks [1].transform.GetChild (LevelTrucks[1].transform.childCount - 1).gameObject.SetActive (true);
				GameController._instance.Controls [3].SetActive (false);
				GameController._instance.Controls [0].SetActive (true);

			
				Loading.gameObject.SetActive (false);
				Loading.fillAmount = 0;
			} else if (!Truckreached) {
		
				Loading.fillAmount = 0;
				
			}
		} else if (exereached) {

			if (!Loading.gameObject.activeInHierarchy) {
				Loading.gameObject.SetActive (true);
			}
			Loading.fillAmount += Time.deltaTime * 0.2f;
			if (Loading.fillAmount >= 0.9) {
				// GameController.Update picks this up and schedules Complete.
				GameController.comptri=true;
				exereached=false;
				GameController._instance.Controls [3].SetActive (false);
				Reachpos [0].SetActive (false);
			
				Loading.gameObject.SetActive (false);
			} else if (!exereached) {
		
				Loading.fillAmount = 0;
				
			}
		}
	
	}
	private void Complete()
	{
		
		GameController.comptri=true;
	}
	public void StartGame()
	{	
		
		GameController._instance.Controls [3].SetActive (true);
		// The current vehicle is whichever active object carries the "Player" tag.
		GameController._instance.Presentvahicle = GameObject.FindGameObjectWithTag ("Player");
		
	
		GameController._instance.RCCCamera.SetActive (true);
		// Enables the truck target's minimap item 3 seconds later.
		Invoke ("mapinv", 3f);
	}
	void mapinv(){

		GameObject go=GameObject.Find("Reach position truck");
		go.GetComponent<bl_MiniMapItem> ().enabled = true;
	}
	
}
