/*
 * Plays each level through its own LevelManager and trigger scripts on a scene from Scene.Build,
 * from the intro and objective through StartGame and each goal to the win panel. Contacts that the
 * physics engine would report are sent by EngineTest.Send, and objects the scripts look for by tag
 * are given those tags. Time passes only through Engine.Play, so each wait is sized to land just
 * past a delayed step and short of the next. The two-stage truck-and-excavator levels and the
 * snow-carrying levels share their site building and stage checks through helpers that the tests
 * call in order.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : EngineTest
{
	/// <summary>
	/// What levels 0 and 3 share: the intro, the truck and the excavator with its camera as last
	/// child, the cones with their marker, the loading bar and the two goals.
	/// </summary>
	class Site
	{
		public GameObject pedestrians, props, startCameras, truck, excavator, cones, goal1, goal2, view;
		public Image loading;
	}

	/// <summary>
	/// The excavator's camera is its only child, which TruckHandsOver reads as child 0, and the
	/// cone marker is child 0 of cones. Both goals carry the same trigger script T, with goal2
	/// hidden until the handover.
	/// </summary>
	static Site TwoStage<T> (GameController gc, GameObject root) where T : MonoBehaviour, new()
	{
		Site site = new Site ();
		site.pedestrians = Scene.Make ("Pedestrians", root);
		// Two walking pedestrians, so IntroEnded checks that the intro stops every one of them and
		// not just the first.
		Scene.Add<pedistriansmovementscript> ("Pedestrian", site.pedestrians).speed = 1;
		Scene.Add<pedistriansmovementscript> ("Pedestrian", site.pedestrians).speed = 1;
		site.props = Scene.Make ("Intro props", root, false);
		site.startCameras = Scene.Make ("Start cameras", null, false, "Startcamera");
		site.truck = Scene.Body ("Truck", null, "Player");
		site.truck.AddComponent<Rigidbody> ();
		site.truck.SetActive (false);
		site.excavator = Scene.Body ("Excavator", null, "Exavator");
		site.excavator.SetActive (false);
		Scene.Add<Camera> ("Excavator camera", site.excavator).enabled = false;
		site.cones = Scene.Make ("Cones", null, false);
		Scene.Add<bl_MiniMapItem> ("Cone marker", site.cones).enabled = false;
		site.loading = Scene.Add<Image> ("Loading bar", gc.Loading);
		site.goal1 = Scene.Make ("Reach position truck", root);
		site.goal1.AddComponent<T> ();
		site.goal2 = Scene.Make ("Reach position excavator", root, false);
		site.goal2.AddComponent<T> ();
		site.view = Scene.Make ("Excavator view", null, false);
		return site;
	}

	static void IntroEnded (GameController gc, Site site)
	{
		Assert.False (gc.Skipbtn.activeSelf || site.startCameras.activeSelf);
		Assert.True (site.truck.activeSelf && site.props.activeSelf && gc.Panels [4].activeSelf);
		Assert.Same (site.truck, gc.Presentvahicle);
		Assert.Equal (gc.Objectivelevels [gc.LevelNo], gc.Objectivetxt.text);
		// With timeScale 0 the stub's frames add no time, so no delayed call comes due while the
		// objective waits for StartGame.
		Assert.Equal (0, Time.timeScale);
		foreach (Transform pedestrian in site.pedestrians.transform)
			Assert.Equal (0, pedestrian.GetComponent<pedistriansmovementscript> ().speed);
	}

	static void Started (GameController gc, Site site)
	{
		Assert.False (gc.Panels [4].activeSelf);
		Assert.Equal (1, Time.timeScale);
		// Called 4.1 s after StartGame: with a 300 s limit the counter is expected between 295 and
		// 296.
		Assert.InRange (gc.timecounter, gc.Leveltime [gc.LevelNo] - 5, gc.Leveltime [gc.LevelNo] - 4);
		Assert.True (gc.Controls [3].activeSelf && gc.RCCCamera.activeSelf && gc.Collissionbar.activeSelf && site.cones.activeSelf);
		Assert.True (site.cones.transform.GetChild (0).GetComponent<bl_MiniMapItem> ().enabled);
	}

	static void TruckHandsOver (GameController gc, Site site)
	{
		// Staying in the first goal for 4.6 s is expected to move control from the truck's set,
		// Controls[3] with the RCC camera, to the excavator's Controls[0], with the truck left
		// kinematic.
		Send (site.goal1, "OnTriggerStay", site.truck);
		Engine.Play (4.6f);
		Assert.False (gc.Controls [3].activeSelf || gc.RCCCamera.activeSelf || site.goal1.activeSelf);
		Assert.True (gc.Controls [0].activeSelf && site.excavator.activeSelf && site.view.activeSelf && site.goal2.activeSelf);
		Assert.True (site.truck.GetComponent<Rigidbody> ().isKinematic);
		Assert.True (site.excavator.transform.GetChild (0).GetComponent<Camera> ().enabled);
		Assert.Same (site.excavator, gc.Presentvahicle);
	}

	[Fact]
	public void Level0HandsTheTruckToTheExcavatorAndWinsOnceTheCutterClearsTheSnow ()
	{
		GameController gc = Scene.Build (0);
		// Levels entries are made hidden, and the stub starts scripts only on active objects, so
		// this manager runs only once GameController shows Levels[0] for the LevelSelected value 0
		// that Scene.Build saved.
		LevelManager1 level = gc.Levels [0].AddComponent<LevelManager1> ();
		Site site = TwoStage<TriggerScript1> (gc, gc.Levels [0]);
		level.StartCameras = site.startCameras;
		level.LevelTrucks = new GameObject[] { site.truck, site.excavator };
		level.Cones = site.cones;
		level.Loading = site.loading;
		// The third goal, for the cutter, is outside the level and is expected to show once the
		// excavator reaches the second goal.
		level.Reachpos = new GameObject[] { site.goal1, site.goal2, Scene.Make ("Reach position cutter", null, false) };
		level.Exacamera = site.view;
		level.LevelsSnow = Scene.Make ("Snow");
		Scene.Make ("Snow pile", level.LevelsSnow, false);
		level.LevelsSnow1 = Scene.Make ("Snow cleared", null, false);
		level.DustStorm = Scene.Make ("Dust Storm");
		level.blade = Scene.Add<ObjectRotation> ("Blade").gameObject;
		level.blade.GetComponent<ObjectRotation> ().enabled = false;
		level.cameraNew = Scene.Add<Camera> ("Cutter camera").gameObject;
		level.cameraNew.GetComponent<Camera> ().enabled = false;
		level.cameraOld = Scene.Add<Camera> ("Cab camera").gameObject;
		GameObject cutZone = Scene.Make ("Cut zone", gc.Levels [0]);
		cutZone.AddComponent<snoww> ();

		Engine.Play (0.1f);
		Assert.True (gc.Skipbtn.activeSelf && site.startCameras.activeSelf && site.excavator.activeSelf);
		// The excavator camera was made active, so the intro is expected to hide it; the 3 s that
		// follow are expected to show the pile under LevelsSnow.
		Assert.False (site.excavator.transform.GetChild (0).gameObject.activeSelf);
		Engine.Play (3);
		Assert.True (level.LevelsSnow.transform.GetChild (0).gameObject.activeSelf);
		// Skipping instead of waiting is expected to leave the same state as an intro that runs
		// out.
		gc.Skipanim ();
		IntroEnded (gc, site);
		Assert.False (level.DustStorm.activeSelf);
		gc.StartGame ();
		Engine.Play (4.1f);
		Started (gc, site);
		// Level index 0 is expected to show Weather[0] and Weather[2] and hide Weather[3], unlike
		// level index 3.
		Assert.False (site.props.activeSelf || gc.Weather [3].activeSelf);
		Assert.True (gc.Weather [0].activeSelf && gc.Weather [2].activeSelf);

		Send (site.goal1, "OnTriggerStay", site.truck);
		Engine.Play (2);
		// Two seconds after the stay the bar is expected between 0.3 and 0.5, and leaving is
		// expected to empty it, so the handover that follows starts from 0.
		Assert.InRange (site.loading.fillAmount, 0.3f, 0.5f);
		Send (site.goal1, "OnTriggerExit", site.truck);
		Engine.Play (0.1f);
		Assert.Equal (0, site.loading.fillAmount);
		TruckHandsOver (gc, site);

		// 1.6 s in the second goal is expected to hide it and the excavator's controls and show
		// the cutter's goal; cutternButton then swaps the cab camera for the cutter camera and
		// shows Controls[1].
		Send (site.goal2, "OnTriggerStay", site.excavator);
		Engine.Play (1.6f);
		Assert.False (site.goal2.activeSelf || gc.Controls [0].activeSelf);
		Assert.True (level.Reachpos [2].activeSelf);
		level.cutternButton ();
		Assert.False (level.Reachpos [2].activeSelf || level.cameraOld.GetComponent<Camera> ().enabled);
		Assert.True (gc.Controls [1].activeSelf && level.cameraNew.GetComponent<Camera> ().enabled);

		// A body tagged Snowparticle1 staying in the cut zone starts the clearing: the dust storm
		// is expected within 1.3 s, the cleared snow in place of LevelsSnow by 8.3 s, and the win
		// panel after 8.3 s but by 13.2 s.
		Send (cutZone, "OnTriggerStay", Scene.Body ("Cut snow", null, "Snowparticle1"));
		Engine.Play (1.3f);
		Assert.True (level.DustStorm.activeSelf);
		Assert.NotEqual (0, level.blade.transform.eulerAngles.y);
		Engine.Play (7);
		Assert.False (level.LevelsSnow.activeSelf);
		Assert.True (level.LevelsSnow1.activeSelf);
		Assert.False (gc.Panels [1].activeSelf);
		Engine.Play (4.9f);
		Assert.True (gc.Panels [1].activeSelf);
		level.duststorm ();
		Assert.False (level.DustStorm.activeSelf);
		level.duststorm1 ();
		Assert.True (level.DustStorm.activeSelf);
	}

	[Fact]
	public void Level3PlaysTheCrashThenHandsTheTruckToTheExcavatorAndWinsAtItsGoal ()
	{
		GameController gc = Scene.Build (3);
		LevelManager4 level = gc.Levels [3].AddComponent<LevelManager4> ();
		Site site = TwoStage<TriggerScript4> (gc, gc.Levels [3]);
		// The third LevelTrucks entry is a spawn point, not a vehicle; after the handover the
		// excavator is expected at its z of 20.
		GameObject spawn = Scene.Make ("Excavator spawn");
		spawn.transform.position = new Vector3 (10, 0, 20);
		level.StartCameras = site.startCameras;
		level.LevelTrucks = new GameObject[] { site.truck, site.excavator, spawn };
		level.Cones = site.cones;
		level.Loading = site.loading;
		level.Reachpos = new GameObject[] { site.goal1, site.goal2 };
		level.ExaCamera = site.view;
		// The standing crane and the fallen one: the intro is expected to swap them and play Crash
		// once, as recorded in the stub AudioSource's played list.
		level.Cranes = new GameObject[] { Scene.Make ("Crane"), Scene.Make ("Fallen crane", null, false) };
		level.audiosource = gc.Levels [3].AddComponent<AudioSource> ();
		level.Crash = new AudioClip ();

		Engine.Play (0.1f);
		Assert.True (gc.Skipbtn.activeSelf && site.startCameras.activeSelf && level.Cranes [1].activeSelf);
		Assert.False (level.Cranes [0].activeSelf);
		Assert.Equal (new AudioClip[] { level.Crash }, level.audiosource.played);
		// Unlike level 0, this intro is left to run out on its own within 6 s.
		Engine.Play (6);
		IntroEnded (gc, site);
		gc.StartGame ();
		Engine.Play (4.1f);
		Started (gc, site);
		Assert.True (gc.Weather [3].activeSelf && gc.Weather [8].activeSelf);
		Assert.False (gc.Weather [2].activeSelf);

		TruckHandsOver (gc, site);
		Assert.Equal (20, site.excavator.transform.position.z);
		Send (site.goal2, "OnTriggerStay", site.excavator);
		// 4.6 s in the second goal is expected to hide it, and the win panel to follow within 2.1
		// s more.
		Engine.Play (4.6f);
		Assert.False (site.goal2.activeSelf);
		Engine.Play (2.1f);
		Assert.True (gc.Panels [1].activeSelf);
	}

	/// <summary>
	/// Levels 1 and 6: an excavator whose bucket carries the snow, three boxes of snow, three piles
	/// to show and the dump.
	/// </summary>
	class Snow
	{
		/// <summary>
		/// load is the bucket's snow, tagged Snowinexa; each box holds a Snow body tagged
		/// Snowparticles as child 0 and a hidden Dug snow after it.
		/// </summary>
		public GameObject excavator, bucket, load, piles, fountain, storm, dump;
		public GameObject[] boxes = new GameObject[3];
	}

	static Snow SnowSite ()
	{
		Snow snow = new Snow ();
		snow.excavator = Scene.Body ("Excavator", null, "Exavator");
		snow.bucket = Scene.Make ("Bucket", snow.excavator);
		snow.load = Scene.Make ("Snow in bucket", snow.bucket, false, "Snowinexa");
		snow.piles = Scene.Make ("Snow piles");
		// The three piles start hidden and are expected to appear one per load, in order.
		Scene.MakeAll ("Snow pile", 3, snow.piles);
		snow.fountain = Scene.Make ("Snow fountain");
		snow.storm = Scene.Make ("Snow storm", null, false);
		snow.dump = Scene.Body ("Dump", null, "snowthrow");
		for (int i = 0; i < 3; i++) {
			snow.boxes [i] = Scene.Make ("Snow box");
			Scene.Body ("Snow", snow.boxes [i], "Snowparticles");
			// Dug snow comes second, so once the Snow body is destroyed, and unparented at the end
			// of a frame, it becomes child 0.
			Scene.Make ("Dug snow", snow.boxes [i], false);
		}
		return snow;
	}

	static void CarryThreeLoads (GameController gc, Snow snow)
	{
		// Dumping with an empty bucket is expected to change nothing: progress stays 0 and no pile
		// shows.
		Send (snow.bucket, "OnTriggerEnter", snow.dump);
		Assert.Equal (0, gc.Progressbar.value);
		Assert.False (snow.piles.transform.GetChild (0).gameObject.activeSelf);
		for (int i = 0; i < 3; i++) {
			Send (snow.bucket, "OnTriggerEnter", snow.boxes [i].transform.GetChild (0).gameObject);
			// Box 2's snow is touched each round while the bucket already holds a load; its child
			// count staying 2 in rounds 0 and 1 shows that contact digs nothing, and in round 2
			// both contacts are with that same body.
			Send (snow.bucket, "OnTriggerEnter", snow.boxes [2].transform.GetChild (0).gameObject);
			// The 0.1 s lets a frame end, when the stub carries out the destroy of the dug Snow
			// body.
			Engine.Play (0.1f);
			Assert.True (snow.load.activeSelf);
			Assert.Equal ("Dug snow", snow.boxes [i].transform.GetChild (0).gameObject.name);
			Assert.True (snow.boxes [i].transform.GetChild (0).gameObject.activeSelf);
			Assert.Equal (i < 2 ? 2 : 1, snow.boxes [2].transform.childCount);
			Send (snow.bucket, "OnTriggerEnter", snow.dump);
			Assert.False (snow.load.activeSelf);
			Assert.True (snow.piles.transform.GetChild (i).gameObject.activeSelf && snow.storm.activeSelf);
			// Each dump adds a third: 0.333, 0.667, then 1, compared to three places.
			Assert.Equal ((i + 1) / 3f, gc.Progressbar.value, 3);
			Engine.Play (2.1f);
			Assert.False (snow.storm.activeSelf || snow.fountain.activeSelf);
		}
		Assert.True (gc.Panels [1].activeSelf);
	}

	[Fact]
	public void Level1WinsWithThreeLoadsOfSnowOrAnExcavatorInTheBucket ()
	{
		GameController gc = Scene.Build (1);
		LevelManager2 level = gc.Levels [1].AddComponent<LevelManager2> ();
		level.ExaSound = Scene.Make ("Excavator sound");
		Snow snow = SnowSite ();
		TriggerScript2 bucket = snow.bucket.AddComponent<TriggerScript2> ();
		bucket.Snowmesh = snow.load;
		bucket.Snowtrans = snow.piles;
		bucket.Snowfountain = snow.fountain;
		bucket.snowstorm = snow.storm;

		Engine.Play (0.1f);
		Assert.Equal ("Objective of level 2", gc.Objectivetxt.text);
		Assert.True (gc.Panels [4].activeSelf && gc.Progressbarpanel.activeSelf);
		Assert.Same (snow.excavator, gc.Presentvahicle);
		gc.StartGame ();
		Engine.Play (0.1f);
		Assert.True (gc.Controls [1].activeSelf && gc.Panels [0].activeSelf);
		CarryThreeLoads (gc, snow);
		Assert.False (level.ExaSound.activeSelf);

		// After the loads, the bucket touching the excavator body itself is also expected to set
		// comptri.
		Send (snow.bucket, "OnTriggerEnter", snow.excavator);
		Assert.True (GameController.comptri);
	}

	static void DrivesIntoTheGoalAndWins (GameController gc, GameObject[] trucks, int weather)
	{
		Engine.Play (0.1f);
		Assert.Equal (gc.Objectivelevels [gc.LevelNo], gc.Objectivetxt.text);
		gc.StartGame ();
		Engine.Play (3.1f);
		GameObject goal = GameObject.Find ("Reach position truck");
		Assert.True (goal.GetComponent<bl_MiniMapItem> ().enabled && gc.Controls [3].activeSelf);
		Assert.Same (trucks [0], gc.Presentvahicle);
		Assert.True (gc.Weather [3].activeSelf && gc.Weather [weather - 1].activeSelf);
		// weather is one past the Weather index expected shown: for 6, Weather[5] shows and
		// Weather[6] stays hidden; for 9, Weather[8] shows and, as Weather has only 9 entries,
		// there is no Weather[9] to check, hence weather < 9.
		Assert.False (gc.Weather [2].activeSelf || weather < 9 && gc.Weather [weather].activeSelf);
		Send (goal, "OnTriggerEnter", trucks [0]);
		Engine.Play (4.6f);
		// The stub's implicit bool is false once the goal is destroyed, so this checks that it is
		// gone and not only hidden.
		Assert.False (goal);
		// The truck is swapped for the loaded one, but comptri is still expected false 4.6 s in;
		// the win panel follows within 5 s more.
		Assert.False (trucks [0].activeSelf || gc.Controls [3].activeSelf || GameController.comptri);
		Assert.True (trucks [1].activeSelf);
		Engine.Play (5);
		Assert.True (gc.Panels [1].activeSelf);
	}

	[Fact]
	public void Level2SwapsTheTruckAtTheGoalAndWins ()
	{
		GameController gc = Scene.Build (2);
		DrivesIntoTheGoalAndWins (gc, Scene.Level3 (gc).LevelTrucks, 6);
	}

	[Theory]
	[InlineData (8, 6)]
	[InlineData (9, 9)]
	public void Levels8And9SwapTheTruckAtTheGoalAndWin (int levelNo, int weather)
	{
		GameController gc = Scene.Build (levelNo);
		// The same LevelManager9 and TriggerScript9 serve level indexes 8 and 9, which differ only
		// in the Weather entry expected.
		LevelManager9 level = gc.Levels [levelNo].AddComponent<LevelManager9> ();
		level.LevelTrucks = new GameObject[] { Scene.Body ("Truck", gc.Levels [levelNo], "Player"), Scene.Make ("Truck loaded", gc.Levels [levelNo], false) };
		level.Loading = Scene.Add<Image> ("Loading bar", gc.Loading);
		Scene.Goal<TriggerScript9> (gc.Levels [levelNo]);
		DrivesIntoTheGoalAndWins (gc, level.LevelTrucks, weather);
	}

	[Fact]
	public void Level4WinsWithThreeLogsInTheTruck ()
	{
		GameController gc = Scene.Build (4);
		LevelManager5 level = gc.Levels [4].AddComponent<LevelManager5> ();
		AudioSource audio = gc.Levels [4].AddComponent<AudioSource> ();
		level.Dropwoodsound = new AudioClip ();
		level.Exasound = Scene.Make ("Excavator sound");
		GameObject excavator = Scene.Body ("Excavator", null, "Exavator");
		TriggerScript5 grabber = Scene.Make ("Grabber", excavator, true, "pickwood").AddComponent<TriggerScript5> ();
		grabber.woodonroad = Scene.Make ("Log on road", null, false);
		grabber.Woodintruck = Scene.MakeAll ("Log in truck", 3);
		// Mylog carries the same woodpieces tag as the loose logs; touching it while a log is held
		// is what puts that log in the truck.
		GameObject myLog = Scene.Body ("Mylog", null, "woodpieces");

		Engine.Play (0.1f);
		Assert.True (gc.Panels [4].activeSelf && gc.Progressbarpanel.activeSelf);
		Assert.Same (excavator, gc.Presentvahicle);
		gc.StartGame ();
		Engine.Play (0.1f);
		Assert.True (gc.Controls [1].activeSelf && gc.Controls [2].activeSelf);
		// Each round picks one log and touches a second while holding: only the first is expected
		// destroyed, with the held log shown on the road.
		for (int i = 0; i < 3; i++) {
			GameObject log = Scene.Body ("Log", null, "woodpieces");
			GameObject next = Scene.Body ("Log", null, "woodpieces");
			Send (grabber.gameObject, "OnTriggerEnter", log);
			Send (grabber.gameObject, "OnTriggerEnter", next);
			Engine.Play (0.1f);
			Assert.False (log);
			Assert.True (next && grabber.woodonroad.activeSelf);
			// One sound per pick and one per drop, none for the ignored second log: 1 and 2, then
			// 3 and 4, then 5 and 6.
			Assert.Equal (2 * i + 1, audio.played.Count);
			Send (grabber.gameObject, "OnTriggerEnter", myLog);
			Assert.False (grabber.woodonroad.activeSelf);
			Assert.True (grabber.Woodintruck [i].activeSelf);
			Assert.Equal ((i + 1) / 3f, gc.Progressbar.value, 3);
			Assert.Equal (2 * i + 2, audio.played.Count);
		}
		Engine.Play (2.1f);
		Assert.False (level.Exasound.activeSelf);
		Assert.True (gc.Panels [1].activeSelf);
	}

	[Fact]
	public void Level5KeepsTheControlsHiddenUntilStartAndWinsAtOnceAtTheGoal ()
	{
		GameController gc = Scene.Build (5);
		LevelManager6 level = gc.Levels [5].AddComponent<LevelManager6> ();
		level.LevelTrucks = new GameObject[] { Scene.Body ("Truck", gc.Levels [5], "Player") };
		level.Loading = Scene.Add<Image> ("Loading bar", gc.Loading);
		GameObject goal = Scene.Goal<TriggerScript6> (gc.Levels [5]);
		// Shown beforehand, so the check after 0.1 s shows that the level hides it until
		// StartGame.
		gc.Controls [3].SetActive (true);

		Engine.Play (0.1f);
		Assert.False (gc.Controls [3].activeSelf);
		Assert.True (gc.RCCCamera.activeSelf && gc.Panels [4].activeSelf);
		gc.StartGame ();
		Engine.Play (3.1f);
		Assert.True (gc.Controls [3].activeSelf && goal.GetComponent<bl_MiniMapItem> ().enabled && gc.Weather [5].activeSelf);
		Assert.False (gc.Weather [6].activeSelf);
		// No loaded truck here: the goal is expected to set comptri within 4.6 s, with the win
		// panel within 2.1 s more.
		Send (goal, "OnTriggerEnter", level.LevelTrucks [0]);
		Engine.Play (4.6f);
		Assert.True (GameController.comptri);
		Assert.False (gc.Controls [3].activeSelf);
		Engine.Play (2.1f);
		Assert.True (gc.Panels [1].activeSelf);
	}

	[Fact]
	public void Level6SwitchesToTheExcavatorAndWinsWithThreeLoadsOfSnow ()
	{
		GameController gc = Scene.Build (6);
		LevelManager7 level = gc.Levels [6].AddComponent<LevelManager7> ();
		level.Part1 = Scene.Make ("Part 1", gc.Levels [6], false);
		level.Part2 = Scene.Make ("Part 2", gc.Levels [6], false);
		GameObject truck = Scene.Body ("Truck", null, "Player");
		truck.SetActive (false);
		// The second entry is a start point; after Skipanim the truck is expected at its z of 4.
		level.leveltrucks = new GameObject[] { truck, Scene.Make ("Truck start") };
		level.leveltrucks [1].transform.position = new Vector3 (3, 0, 4);
		level.ExaSound = Scene.Make ("Excavator sound");
		level.StartCameras = Scene.Make ("Start cameras", null, false);
		level.Cones = Scene.Make ("Cones", null, false);
		level.Storm = Scene.Make ("Storm");
		level.Reachpos = new GameObject[] { Scene.Make ("Reach position", level.Part1) };
		level.Reachpos [0].AddComponent<bl_MiniMapItem> ().enabled = false;
		// TriggerScript7 sits both on this zone under Part1 and on the bucket: the zone is
		// expected to switch to the excavator, the bucket to carry the loads.
		GameObject zone = Scene.Make ("Excavator zone", level.Part1);
		zone.AddComponent<TriggerScript7> ();
		Snow snow = SnowSite ();
		TriggerScript7 bucket = snow.bucket.AddComponent<TriggerScript7> ();
		bucket.Snowmesh = snow.load;
		bucket.Snowtrans = snow.piles;
		bucket.Snowfountain = snow.fountain;
		bucket.snowstorm = snow.storm;

		Engine.Play (0.1f);
		Assert.True (gc.Skipbtn.activeSelf && level.StartCameras.activeSelf);
		gc.Skipanim ();
		Assert.False (gc.Skipbtn.activeSelf || level.StartCameras.activeSelf || level.Storm.activeSelf);
		Assert.True (gc.Panels [4].activeSelf && level.Part1.activeSelf && level.Cones.activeSelf && truck.activeSelf);
		Assert.Equal (4, truck.transform.position.z);
		gc.StartGame ();
		Engine.Play (2.1f);
		Assert.True (gc.Controls [0].activeSelf && gc.Weather [2].activeSelf && level.Reachpos [0].GetComponent<bl_MiniMapItem> ().enabled);
		Assert.Same (truck, gc.Presentvahicle);

		// The excavator entering the zone is expected to make it current, hide Part1 and the
		// truck, and show Part2, Controls[1] and the progress bar; the loads then run as in level
		// 1.
		Send (zone, "OnTriggerEnter", snow.excavator);
		Engine.Play (0.1f);
		Assert.Same (snow.excavator, gc.Presentvahicle);
		Assert.False (gc.Controls [0].activeSelf || level.Part1.activeSelf || truck.activeSelf);
		Assert.True (gc.Controls [1].activeSelf && gc.Progressbarpanel.activeSelf && level.Part2.activeSelf);
		CarryThreeLoads (gc, snow);
		Assert.False (level.ExaSound.activeSelf);
	}

	[Fact]
	public void Level7WinsWhenSnowReachesTheFinish ()
	{
		GameController gc = Scene.Build (7);
		LevelManager8 level = gc.Levels [7].AddComponent<LevelManager8> ();
		GameObject truck = Scene.Body ("Truck", null, "Player");
		truck.SetActive (false);
		level.LevelTrucks = new GameObject[] { truck, Scene.Make ("Truck start") };
		// The truck's start point; after the intro the truck is expected at its x of 7.
		level.LevelTrucks [1].transform.position = new Vector3 (7, 0, 1);
		level.Storm = Scene.Make ("Storm");
		level.StartCamera = Scene.Make ("Start camera", null, false);
		level.Reachpos = new GameObject[] { Scene.Make ("Reach position", gc.Levels [7]) };
		level.Reachpos [0].AddComponent<bl_MiniMapItem> ().enabled = false;
		GameObject finish = Scene.Make ("Finish", gc.Levels [7], true, "Gamecomplete");
		finish.AddComponent<TriggerScript8> ();

		Engine.Play (0.1f);
		Assert.True (gc.Skipbtn.activeSelf && level.StartCamera.activeSelf);
		Engine.Play (5);
		Assert.False (gc.Skipbtn.activeSelf || level.StartCamera.activeSelf || level.Storm.activeSelf);
		Assert.True (gc.Panels [4].activeSelf && truck.activeSelf);
		gc.StartGame ();
		Engine.Play (2.1f);
		Assert.True (gc.Controls [0].activeSelf && gc.Controlexaswitch.activeSelf && gc.Weather [2].activeSelf);
		Assert.True (level.Reachpos [0].GetComponent<bl_MiniMapItem> ().enabled);
		Assert.Same (truck, gc.Presentvahicle);
		Assert.Equal (7, truck.transform.position.x);

		// The truck reaching the finish is not expected to win; a body tagged Snowparticles is.
		Send (finish, "OnTriggerEnter", truck);
		Assert.False (GameController.comptri);
		Send (finish, "OnTriggerEnter", Scene.Body ("Snow", null, "Snowparticles"));
		Assert.True (GameController.comptri);
		Engine.Play (2.1f);
		Assert.True (gc.Panels [1].activeSelf);
	}

	[Fact]
	public void TwoStageLevelHandsTheTruckToTheExcavatorWithItsOwnCamera ()
	{
		GameController gc = Scene.Build (0);
		// The manager sits on its own active object outside Levels, so the stub starts it without
		// GameController showing a level, and the test calls its own StartGame.
		LevelManager117 level = Scene.Make ("Two stage level").AddComponent<LevelManager117> ();
		GameObject truck = Scene.Body ("Truck", null, "Player");
		Scene.Make ("Truck camera", truck);
		GameObject excavator = Scene.Body ("Excavator", null, "Exavator");
		excavator.SetActive (false);
		GameObject arm = Scene.Make ("Arm", excavator);
		// The camera was made active, so the level is expected to hide it until the handover while
		// the arm stays shown.
		GameObject camera = Scene.Make ("Excavator camera", excavator);
		GameObject parked = Scene.Make ("Parked excavator");
		// At the handover the parked excavator is expected hidden and the excavator moved to its z
		// of 8.
		parked.transform.position = new Vector3 (4, 0, 8);
		level.LevelTrucks = new GameObject[] { truck, excavator, parked };
		level.Loading = Scene.Add<Image> ("Loading bar", gc.Loading);
		// Only the first goal comes from Scene.Goal, so only it carries a minimap marker; the
		// second is made hidden outside the level object.
		level.Reachpos = new GameObject[] { Scene.Goal<TriggerScript117> (level.gameObject), Scene.Make ("Reach position excavator", null, false) };
		level.Reachpos [1].AddComponent<TriggerScript117> ();

		Engine.Play (0.1f);
		Assert.True (gc.Controls [3].activeSelf && gc.RCCCamera.activeSelf && gc.Panels [4].activeSelf && arm.activeSelf);
		Assert.False (camera.activeSelf);
		Assert.Same (truck, gc.Presentvahicle);
		level.StartGame ();
		Engine.Play (3.1f);
		Assert.True (level.Reachpos [0].GetComponent<bl_MiniMapItem> ().enabled);

		Send (level.Reachpos [0], "OnTriggerEnter", truck);
		Engine.Play (4.6f);
		Assert.False (level.Reachpos [0].activeSelf || truck.activeSelf || parked.activeSelf || gc.RCCCamera.activeSelf || gc.Controls [3].activeSelf);
		Assert.True (level.Reachpos [1].activeSelf && excavator.activeSelf && camera.activeSelf && arm.activeSelf && gc.Controls [0].activeSelf);
		Assert.Equal (8, excavator.transform.position.z);
		Assert.False (gc.Panels [1].activeSelf);
		// The win at the second goal is expected to take longer than 2.2 s and at most 6.7 s.
		Send (level.Reachpos [1], "OnTriggerEnter", excavator);
		Engine.Play (2.2f);
		Assert.False (gc.Panels [1].activeSelf);
		Engine.Play (4.5f);
		Assert.True (gc.Panels [1].activeSelf);
	}
}
