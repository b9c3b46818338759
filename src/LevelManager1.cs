/*
 * Runs the first level's sequence. An intro camera plays, then startwait (after 6 seconds, or from
 * GameController.Skipanim) activates the first truck and shows the objective with time frozen;
 * GameController then calls StartGame, which starts the countdown and the truck controls. Each
 * frame, Truckreached combined with visible truck controls (Controls[3]) fills a loading bar and
 * hands control to the excavator in LevelTrucks[1]. Exareached fills a shorter bar that moves the
 * marker and hides the joystick until cutternButton starts the blade. Neither flag is set to true
 * in this class.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager1 : MonoBehaviour {
	public GameObject StartCameras;
	public GameObject EndCamera;
	public GameObject[] LevelTrucks;
	public	GameObject LevelsSnow;
	public	GameObject LevelsSnow1;
	public GameObject Cones;


	public Image Loading;
	public bool Truckreached;
	public GameObject[] Reachpos;
	public GameObject Exacamera;

	public bool Exareached;
	public GameObject DustStorm;
	public GameObject blade;
	public GameObject cameraNew;
	public GameObject cameraOld;
	
	
	/// <summary>
	/// Set in Start; GameController reaches this level's methods through it.
	/// </summary>
	public static LevelManager1 _inst;
	void Start() {
		markerswitches = 0;
		GameController._instance.Skipbtn.SetActive (true);
		Exareached = false;
		Truckreached = false;
		_inst = this;
	
		StartCameras.SetActive (true);
		
		// Both delays are in scaled time: the pedestrians stop at 3 seconds and the intro ends at
		// 6 seconds unless it was skipped earlier.
		Invoke ("StartAnim",3f);
		Invoke ("startwait",6f);

		LevelTrucks [1].SetActive (true);
		// Hides the excavator's last child, whose Camera the truck stage later enables.
		LevelTrucks [1].transform.GetChild (LevelTrucks [1].transform.childCount - 1).gameObject.SetActive (false);
	}


	void Update(){
		// The bar rises 0.2 per second, so reaching 0.9 takes 4.5 seconds. Hiding Controls[3] at
		// the end stops this stage from running again even though Truckreached stays set.
		if (Truckreached && GameController._instance.Controls [3].activeInHierarchy) {
	
			if (!Loading.gameObject.activeInHierarchy) {
				Loading.gameObject.SetActive (true);
			}
			Loading.fillAmount += Time.deltaTime * 0.2f;
			if (Loading.fillAmount >= 0.9) {
				Loading.gameObject.SetActive (false);
				GameController._instance.Controls [3].SetActive (false);
				GameController._instance.Controls [0].SetActive (true);
				// Making the truck kinematic freezes its physics once control moves to the
				// excavator.
				LevelTrucks [0].GetComponent<Rigidbody> ().isKinematic = true;
				LevelTrucks [1].transform.GetChild (LevelTrucks [1].transform.childCount - 1).gameObject.GetComponent<Camera> ().enabled = true;
				Exacamera.SetActive (true);
				GameController._instance.Presentvahicle = LevelTrucks [1];
				GameController._instance.RCCCamera.SetActive (false);

				Reachpos [0].SetActive (false);
				Reachpos [1].SetActive (true);
		
				Loading.fillAmount = 0;
				print ("Done");
			}
						
				} else if (!Truckreached) {
				// Leaving the target area empties the truck bar, so the fill starts over.
				Loading.fillAmount = 0;

						}
		if (Exareached) {
			if (!Loading.gameObject.activeInHierarchy) {
				Loading.gameObject.SetActive (true);
			}
			Loading.fillAmount += Time.deltaTime * 0.2f;
			// The excavator stage fills only to 0.3, which takes about 1.5 s. The counter
			// markerswitches makes the marker switch happen only once.
			if (Loading.fillAmount >= 0.3) {
				Loading.gameObject.SetActive (false);
				if (markerswitches == 0) {
					Reachpos [2].SetActive (true);
					Reachpos [1].SetActive (false);
					FindObjectOfType<GameController>().joystickOff();

					markerswitches++;

				}
			} else if (!Exareached) {
				Loading.fillAmount = 0;
			}
				}


	}

	/// <summary>
	/// Removes the third marker, brings back the joystick, starts the blade's rotation and switches
	/// from the old camera to the new one.
	/// </summary>
	public void cutternButton(){
		Reachpos [2].SetActive (false);
		FindObjectOfType<GameController>().joystickOn();
		blade.GetComponent<ObjectRotation> ().enabled = true;
		cameraNew.GetComponent<Camera>().enabled = true;
		cameraOld.GetComponent<Camera> ().enabled = false;

	}

	public void duststorm(){
		DustStorm.SetActive (false);
	}
	public void duststorm1(){
		DustStorm.SetActive (true);
	}
	public void StartGame()
	{
		GameController._instance.Panels [0].SetActive (true);
		GameController.timestart = true;
		// For example, Leveltime[0] = 90 starts the countdown at 90 seconds.
		GameController._instance.timecounter = GameController._instance.Leveltime [GameController._instance.LevelNo];
		// Child 1 was shown by startwait and is hidden again once play begins.
		this.gameObject.transform.GetChild (1).gameObject.SetActive (false);
		GameController._instance.Controls [3].SetActive (true);
		GameController._instance.RCCCamera.SetActive (true);
		GameController._instance.Collissionbar.SetActive (true);
		// Shows the cones 4 seconds later and enables the minimap item on the last cone.
		Invoke ("conesload",4);

	}
	void conesload(){
		Cones.SetActive(true);
		Cones.transform.GetChild(Cones.transform.childCount-1).gameObject.GetComponent<bl_MiniMapItem>().enabled=true; 
	}
	/// <summary>
	/// Stops every pedestrian under child 0 by setting its speed to 0.
	/// </summary>
	void StartAnim(){
		LevelsSnow.transform.GetChild (0).gameObject.SetActive (true);
		for(int i=0;i<=this.gameObject.transform.GetChild(0).childCount-1;i++){
						this.gameObject.transform.GetChild(0).GetChild(i).gameObject.GetComponent<pedistriansmovementscript> ().speed = 0;
				}
		}
	
	public void startwait(){
		// The skipbool guard runs the body once, whether the 6-second Invoke or the skip button
		// calls first.
		if (skipbool == false) {
			skipbool = true;
			GameController._instance.Skipbtn.SetActive (false);
			GameObject go = GameObject.FindGameObjectWithTag ("Startcamera");
			if (go != null) {
				go.SetActive (false);
			}

			





			LevelTrucks [0].SetActive (true);
			GameController._instance.Presentvahicle = LevelTrucks [0];

			this.gameObject.transform.GetChild (1).gameObject.SetActive (true);

			GameController._instance.Objectivetxt.text = GameController._instance.Objectivelevels [GameController._instance.LevelNo];
			GameController._instance.Panels [4].SetActive (true);
			// Time stays frozen until GameController.StartGame sets the scale back to 1.
			Time.timeScale = 0;

			GameObject Dust = GameObject.Find ("Dust Storm");
			Dust.SetActive (false);
		}
	} 

	private void EndLevel()
	{
		EndCamera.SetActive (true);
	}
	int markerswitches;
	bool skipbool;
}
