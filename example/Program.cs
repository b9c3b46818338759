using UnityEngine;

/// <summary>
/// Plays level index 2 as the engine would: the objective, StartGame, the truck driven into its
/// goal, and the win panel.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		GameController gc = Scene.Build (2);
		PlayerPrefs.SetInt ("Levelunlocked", 2);
		Scene.Level3 (gc);
		while (!gc.Panels [4].activeSelf)
			Engine.Play (1 / 60f);
		System.Console.WriteLine ("Objective: " + gc.Objectivetxt.text);
		gc.StartGame ();
		Engine.Play (4);
		System.Console.WriteLine (gc.TimeTxt.text.Replace ("\n", ": "));
		GameObject.Find ("Reach position truck").SendMessage ("OnTriggerEnter", GameObject.FindGameObjectWithTag ("Player").GetComponent<Collider> ());
		Engine.Play (10);
		System.Console.WriteLine ("Win panel shown: " + gc.Panels [1].activeSelf);
		System.Console.WriteLine ("Coins won: " + gc.Cashtext [0].text + ", coins: " + gc.Cashtext [1].text);
		System.Console.WriteLine ("Levelunlocked: " + PlayerPrefs.GetInt ("Levelunlocked"));
	}
}
