using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part of loading the gameplay scene: makes the objects that GameController's
/// fields and a level's manager need, all hidden but the texts, as the scene holds them.
/// </summary>
public static class Scene
{
	public static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.SetActive (active);
		if (parent)
			go.transform.SetParent (parent.transform);
		return go;
	}

	public static GameObject[] MakeAll (string name, int count, GameObject parent = null)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++)
			all [i] = Make (name + " " + i, parent, false);
		return all;
	}

	public static T Add<T> (string name, GameObject parent = null) where T : Component, new()
	{
		return Make (name, parent).AddComponent<T> ();
	}

	public static GameController Build (int levelSelected)
	{
		Application.LoadLevel (1);
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("LevelSelected", levelSelected);
		GameController gc = Add<GameController> ("GameController");
		gc.Levels = MakeAll ("Level", 10);
		gc.Controls = MakeAll ("Controls", 4);
		gc.Panels = MakeAll ("Panel", 6);
		gc.Loadedpanels = new GameObject[gc.Controls.Length + 4];
		gc.Weather = MakeAll ("Weather", 9);
		gc.Controlexaswitch = Make ("Excavator switch", null, false);
		gc.Controlexaswitchbtn = Make ("Excavator switch button");
		gc.Controlexaswitchbtn.AddComponent<Image> ().sprite = new Sprite ();
		gc.Controlexaswitchimg = new Sprite[] { new Sprite { name = "Excavator" }, new Sprite { name = "Truck" } };
		gc.RCCCamera = Make ("RCC Camera", null, false);
		gc.Map = Make ("Map", null, false);
		gc.Loading = Make ("Loading", null, false);
		gc.Progressbarpanel = Make ("Progress bar panel", null, false);
		gc.Progressbar = Add<Slider> ("Progress bar", gc.Progressbarpanel);
		gc.Skipbtn = Make ("Skip button", null, false);
		gc.Collissionbar = Make ("Collision bar", null, false);
		gc.Collissiontxt = Add<Text> ("Collisions", gc.Collissionbar);
		gc.Leveltime = new int[] { 300, 300, 120, 300, 300, 120, 300, 300, 120, 120 };
		gc.Objectivelevels = new string[10];
		for (int i = 0; i < 10; i++)
			gc.Objectivelevels [i] = "Objective of level " + (i + 1);
		gc.Objectivetxt = Add<Text> ("Objective", gc.Panels [4]);
		gc.Helptxt = Add<Text> ("Help", gc.Panels [5]);
		gc.TimeTxt = Add<Text> ("Time", gc.Panels [0]);
		gc.Cashtext = new Text[] { Add<Text> ("Cash won", gc.Panels [1]), Add<Text> ("Coins", gc.Panels [1]) };
		return gc;
	}

	/// <summary>
	/// Level index 2: LevelManager3 with its truck, the truck it swaps to, the loading bar and the
	/// goal, which carries the minimap marker.
	/// </summary>
	public static LevelManager3 Level3 (GameController gc)
	{
		LevelManager3 level = gc.Levels [2].AddComponent<LevelManager3> ();
		level.LevelTrucks = new GameObject[] { Body ("Truck", gc.Levels [2], "Player"), Make ("Truck loaded", gc.Levels [2], false) };
		level.Loading = Add<Image> ("Loading bar", gc.Loading);
		Goal<TriggerScript3> (gc.Levels [2]);
		return level;
	}

	/// <summary>
	/// An object that the physics engine reports to triggers: it carries a Collider.
	/// </summary>
	public static GameObject Body (string name, GameObject parent, string tag)
	{
		GameObject body = Make (name, parent, true, tag);
		body.AddComponent<Collider> ();
		return body;
	}

	public static GameObject Goal<T> (GameObject parent) where T : MonoBehaviour, new()
	{
		GameObject goal = Make ("Reach position truck", parent);
		goal.AddComponent<T> ();
		goal.AddComponent<bl_MiniMapItem> ().enabled = false;
		return goal;
	}
}
