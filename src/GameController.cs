/*
 * Runs one gameplay scene. Start reads the chosen level index from PlayerPrefs, activates that
 * level's object and resets the static flags. Each frame Update counts down the level timer and
 * reacts to the static comptri and failtri flags, which level managers or the timer set. StartGame
 * and Loaddelay hand off to the matching LevelManagerN singleton and switch on weather objects.
 * Help and Pause store every visible control and panel in Loadedpanels before freezing time, and
 * Helpcontinue and Resume turn the stored objects back on. Complete and Fail show the result
 * panels; Complete also awards coins and may unlock the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	public GameObject[] Levels;
	public GameObject[] Controls;
	public GameObject Controlexaswitch;
	public GameObject[] Panels;
	/// <summary>
	/// Filled by Help and Pause with one slot per Controls entry plus four more, so it needs at
	/// least Controls.Length + 4 entries.
	/// </summary>
	public GameObject[] Loadedpanels;
	public GameObject RCCCamera;
	public GameObject Map;
	/// <summary>
	/// Starting seconds for the countdown, indexed by level number; each level manager's StartGame
	/// copies its entry into timecounter.
	/// </summary>
	public int[] Leveltime;
	public GameObject Presentvahicle;
	public GameObject Loading;
	public GameObject Previouscontrols;
	public GameObject Controlexaswitchbtn;
	public Sprite[] Controlexaswitchimg;
	public GameObject Progressbarpanel;
	public GameObject Skipbtn;

	public GameObject[] Weather;

	public	Slider Progressbar;
	public int LevelNo;
	public string LevelManager;
	public string[] Objectivelevels;
	public	Text Objectivetxt;
	public Text Helptxt;
	public	Text TimeTxt;
	public GameObject Collissionbar;
	public Text Collissiontxt;
	/// <summary>
	/// Seconds left in the level; Update subtracts frame time while timestart is set, and the level
	/// fails once it drops below 1.
	/// </summary>
	public float timecounter;

	/// <summary>
	/// Static fields keep their values across scene loads, so Start resets this flag and the two
	/// result flags on every load.
	/// </summary>
	public static bool timestart;
	public	Text[] Cashtext;

	/// <summary>
	/// Set to true by level managers when the goal is met; Update reacts to it and Complete clears
	/// it.
	/// </summary>
	public static bool comptri;
	public static bool failtri;

	/// <summary>
	/// Assigned in Start; level managers dereference it in their own Start, so this Start has to
	/// run before theirs.
	/// </summary>
	public	static GameController _instance;

	int cont;


	void Start()
	{
		Skipbtn.SetActive (false);
		Panels [0].SetActive (false);
		_instance = this;
		
		PlayerPrefs.SetFloat ("x", 0);
		PlayerPrefs.SetFloat ("y", 0);
		
		PlayerPrefs.SetFloat ("x1", 0);
		PlayerPrefs.SetFloat ("y1", 0);
		// Defaults to 0 when nothing was chosen; LevelNo indexes Levels, Leveltime and
		// Objectivelevels, so each needs an entry for every level index.
		LevelNo = PlayerPrefs.GetInt ("LevelSelected",0);
	
		comptri = false;
		failtri = false;
		timestart = false;

		Levels [LevelNo].SetActive (true);
		// For example, level index 2 gives the string "LevelManager2".
		LevelManager="LevelManager"+LevelNo;
		
		Map.SetActive(false);
	}
	
	void Update () {

		// While comptri is set, Complete runs 2 seconds of scaled time later and clears the flag.
		if (comptri) {
			
			
			
			Panels[0].SetActive(false);
			Invoke("Complete",2f);
			Invoke("EndLevel",0f);
			
		}

		// The countdown runs only after a level manager's StartGame sets timestart and stops as
		// soon as either result flag is set.
		if(!comptri && !failtri){
			if (timestart) {
				
				timecounter -= Time.deltaTime;
				// The cast truncates, so 59.7 seconds shows as 59.
				TimeTxt.text = "Time Left\n" + (int)timecounter;
				if (timecounter < 1) {
					
					failtri = true;
				}

			}
		}

		// Fail runs 2 seconds later and clears failtri.
		if (failtri) {
			Invoke ("Fail", 2);
		}
	}

	/// <summary>
	/// Only level indices 0, 3, 6 and 7 have an intro to skip; any other index does nothing.
	/// </summary>
	public void Skipanim(){
		if (LevelNo == 0) {
			LevelManager1._inst.startwait ();
		} else if (LevelNo == 3) {
			LevelManager4._inst.startwait ();
		} else if (LevelNo == 6) {
			LevelManager7._inst.startwait ();
		} else if (LevelNo == 7) {
			LevelManager8._inst.startwait ();
		}

	}
	/// <summary>
	/// Reached from the objective panel (Panels[4]), which level managers show with time frozen;
	/// restoring timeScale here lets play resume.
	/// </summary>
	public void StartGame()
	{
		Map.SetActive(true);
		Time.timeScale = 1;
		Panels [0].SetActive (true);
		Panels [4].SetActive (false);
		Invoke ("Loaddelay",0);
	}
	/// <summary>
	/// Maps each level index to its manager and weather objects; for example, index 3 turns on
	/// Weather[3] through Weather[8], so Weather needs nine entries. Indices 1 and 4 enable no
	/// weather, and indices above 9 start nothing.
	/// </summary>
	void Loaddelay(){
		if (LevelNo == 0) {
			
			LevelManager1._inst.StartGame ();
			Weather [0].SetActive (true);
			Weather [1].SetActive (true);
			Weather [2].SetActive (true);
			
			
		} else if (LevelNo == 1) {
			
			LevelManager2._inst.StartGame ();
		} else if (LevelNo == 2) {
			
			LevelManager3._inst.StartGame ();
			Weather [3].SetActive (true);
			Weather [4].SetActive (true);
			Weather [5].SetActive (true);
		} else if (LevelNo == 3) {
			LevelManager4._inst.StartGame ();
			Weather [3].SetActive (true);
			Weather [4].SetActive (true);
			Weather [5].SetActive (true);
			Weather [6].SetActive (true);
			Weather [7].SetActive (true);
			Weather [8].SetActive (true);
		} else if (LevelNo == 4) {
			LevelManager5._inst.StartGame ();
		} else if (LevelNo == 5) {
			LevelManager6._inst.StartGame ();
			Weather [3].SetActive (true);
			Weather [4].SetActive (true);
			Weather [5].SetActive (true);
		} else if (LevelNo == 6) {
			LevelManager7._inst.StartGame ();
			Weather [0].SetActive (true);
			Weather [1].SetActive (true);
			Weather [2].SetActive (true);
		} else if (LevelNo == 7) {
			LevelManager8._inst.StartGame ();
			Weather [0].SetActive (true);
			Weather [1].SetActive (true);
			Weather [2].SetActive (true);
		} else if (LevelNo == 8) {
			LevelManager9._inst.StartGame ();
			Weather [3].SetActive (true);
			Weather [4].SetActive (true);
			Weather [5].SetActive (true);
		} else if (LevelNo == 9) {
			LevelManager9._inst.StartGame ();
			Weather [3].SetActive (true);
			Weather [4].SetActive (true);
			Weather [5].SetActive (true);
			Weather [6].SetActive (true);
			Weather [7].SetActive (true);
			Weather [8].SetActive (true);
		}
	}
	/// <summary>
	/// With four Controls, slots 0–3 take the controls and slots 4–7 take the extra panels, so
	/// Loadedpanels needs at least eight entries.
	/// </summary>
	public void Help(){
		Helptxt.text = Objectivelevels [LevelNo];
		Panels [5].SetActive (true);
		for (int cont = 0; cont <= (Controls.Length - 1); cont++) {
			if (Controls [cont].activeInHierarchy) {
				Loadedpanels [cont] = Controls [cont];
				Controls [cont].SetActive (false);
			} else {
				Loadedpanels [cont] = null;
			}
		}
		// The slots after the controls hold, in order, panel 0, Loading, Map and Progressbarpanel,
		// or null where that panel is hidden.
		Loadedpanels [Controls.Length] = Panels [0];
		Panels[0].SetActive(false);
		// Clears entries left by an earlier Help or Pause, so resuming does not re-enable objects
		// that are now hidden.
		Loadedpanels [Controls.Length + 1] = Loadedpanels [Controls.Length + 2] = Loadedpanels [Controls.Length + 3] = null;
		if (Loading.activeInHierarchy) {
			Loadedpanels [Controls.Length + 1] = Loading;
			Loading.SetActive (false);
		}
		if (Map.activeInHierarchy) {
			Loadedpanels [Controls.Length + 2] = Map;
			Map.SetActive (false);
		}
		if (Progressbarpanel.activeInHierarchy) {
			Loadedpanels [Controls.Length + 3] = Progressbarpanel;
			Progressbarpanel.SetActive (false);
		}
		// A time scale of 0 stops the countdown, physics and pending Invoke calls until
		// Helpcontinue sets it back to 1.
		Time.timeScale = 0;
		
	}
	/// <summary>
	/// Swaps Controls[0] for Controls[1]; LevelManager1.cutternButton calls it, and joystickOff
	/// hides Controls[0] only.
	/// </summary>
	public void joystickOn()
	{
		Controls [0].SetActive (false);
		Controls [1].SetActive (true);
	}
	public void joystickOff()
	{
		Controls [0].SetActive (false);
	}
	/// <summary>
	/// Re-enables each non-null entry that Help stored; panel 0 is stored every time, so it always
	/// comes back.
	/// </summary>
	public void Helpcontinue()
	{
		Panels [5].SetActive (false);
		Time.timeScale = 1;
		for (int cont = 0; cont <= (Loadedpanels.Length - 1); cont++) {
			if (Loadedpanels [cont] != null) {
				Loadedpanels [cont].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Hides all in-level UI, shows Panels[1], freezes time, pays the reward and may unlock the
	/// next level.
	/// </summary>
	public void Complete()
	{
		
		comptri = false;

		Loading.SetActive (false);
		Progressbarpanel.SetActive (false);
		Controls [0].SetActive (false);
		Controls [1].SetActive(false);
		Controls [2].SetActive(false);
		Controls [3].SetActive(false);
		Map.SetActive(false);
		Time.timeScale = 0;
		Panels [1].SetActive (true);
		Panels [0].SetActive (false);
		// Integer Random.Range excludes its upper bound, so the base is 100–299; at level index 2
		// it is multiplied by 3, giving 300–897.
		int cash=Random.Range (100, 300)*(PlayerPrefs.GetInt("LevelSelected", 0) + 1);
		PlayerPrefs.SetInt ("coins",PlayerPrefs.GetInt("coins")+cash); 
		Cashtext [0].text=cash.ToString();
		Cashtext [1].text = PlayerPrefs.GetInt("coins").ToString ();
		// Unlocks only when the completed level is the highest unlocked one; for example, unlocked
		// 3 and selected 3 gives 4, while replaying level 1 changes nothing.
		if (PlayerPrefs.GetInt ("Levelunlocked", 0) == PlayerPrefs.GetInt ("LevelSelected", 0)) {
			PlayerPrefs.SetInt ("Levelunlocked", PlayerPrefs.GetInt ("Levelunlocked", 0) + 1);
		}
		Map.SetActive(false);
		AdsTest._ShowAdmobIntertitial ();
	}
	/// <summary>
	/// Shows the fail panel (Panels[2]) with time frozen; clearing failtri stops Update from
	/// scheduling further calls.
	/// </summary>
	public void Fail()
	{
		AdsTest._ShowAdmobIntertitial ();
		failtri = false;
		Progressbarpanel.SetActive(false);
		Loading.SetActive (false);
			
			Time.timeScale = 0;
		Panels [0].SetActive (false);
		Controls [0].SetActive (false);
		Controls [1].SetActive(false);
		Controls [2].SetActive(false);
		Controls [3].SetActive(false);
		Map.SetActive(false);
		Panels [2].SetActive (true);
		Map.SetActive (false);
	
	}
	/// <summary>
	/// Stores and hides UI the same way as Help, but shows the pause panel (Panels[3]); Resume
	/// restores what it stored.
	/// </summary>
	public void Pause()
	{
		
		for (int cont = 0; cont <= (Controls.Length-1); cont++) {
			if (Controls [cont].activeInHierarchy) {
				Loadedpanels [cont] = Controls [cont];
				Controls [cont].SetActive (false);
			} else {
				Loadedpanels [cont] = null;
			}
		}
		Loadedpanels [Controls.Length] = Panels [0];
		Panels[0].SetActive(false);
		Loadedpanels [Controls.Length + 1] = Loadedpanels [Controls.Length + 2] = Loadedpanels [Controls.Length + 3] = null;
		if (Loading.activeInHierarchy) {
			Loadedpanels [Controls.Length + 1] = Loading;
			Loading.SetActive (false);
		}
		if (Map.activeInHierarchy) {
			Loadedpanels [Controls.Length + 2] = Map;
			Map.SetActive (false);
		}
		if (Progressbarpanel.activeInHierarchy) {
			Loadedpanels [Controls.Length + 3] = Progressbarpanel;
			Progressbarpanel.SetActive (false);
		}
		Time.timeScale = 0;
		Panels [3].SetActive (true);
		
	}
	public void Resume()
	{
		for (int cont = 0; cont <= (Loadedpanels.Length-1); cont++) {
			if (Loadedpanels [cont] != null) {
				Loadedpanels [cont].SetActive (true);
			}
		}
		Time.timeScale = 1;
		Panels [3].SetActive (false);
		
		
	}
	public void Restart()
	{
		// Time.timeScale persists across scene loads, so it is reset before loading build index 1,
		// the scene that Next also loads.
		Time.timeScale = 1;
		Application.LoadLevel (1);
		Map.SetActive(false);
	}
	public void MainMenu()
	{
		Time.timeScale = 1;
		Application.LoadLevel (0);
		Map.SetActive(false);
	}
	
	public void Next()
	{
		// Raising the stored index makes Start pick the following level after the reload; for
		// example, 2 becomes 3.
		PlayerPrefs.SetInt("LevelSelected", PlayerPrefs.GetInt("LevelSelected", 0)+1);
		Skipbtn.SetActive (false);
		Application.LoadLevel(1);
	
	}

	public void DrivingControls(){
		if (Controlexaswitchbtn.GetComponent<Image> ().sprite.name == string.Empty) {
			Controlexaswitchbtn.GetComponent<Image> ().overrideSprite = Controlexaswitchimg [1];

			Previouscontrols.SetActive (true);
			Controlexaswitch.SetActive (false);
		} else if (Controlexaswitchbtn.GetComponent<Image> ().sprite.name == string.Empty) {
			if (Controls [0].activeInHierarchy) {
				Previouscontrols = Controls [0];
			} else if (Controls [3].activeInHierarchy) {
				Previouscontrols = Controls [3];
			} 
			Previouscontrols.SetActive (false);
			Controlexaswitch.SetActive (false);
			Controlexaswitchbtn.GetComponent<Image> ().overrideSprite = Controlexaswitchimg [0];
		}
	}
	}
