/*
 * Plays level index 2 through GameController and checks the opening objective, StartGame, the
 * countdown and its failure, a win with its payout and unlock, pause and help, and the scene
 * loads. Time passes only through Engine.Play, so each check is timed just past the delay it waits
 * on.
 */
using UnityEngine;
using Xunit;

public class GameControllerTests : EngineTest
{
	/// <summary>
	/// Scene.Build loads scene 1 and sets timeScale back to 1, so no object or pause from an
	/// earlier test carries over; the 0.1 s of frames lets the scripts start before the test acts.
	/// </summary>
	static GameController Start ()
	{
		GameController gc = Scene.Build (2);
		Scene.Level3 (gc);
		Engine.Play (0.1f);
		return gc;
	}

	[Fact]
	public void StartingShowsTheSelectedLevelsObjective ()
	{
		GameController gc = Start ();

		Assert.Equal (2, gc.LevelNo);
		Assert.True (gc.Levels [2].activeSelf);
		Assert.False (gc.Levels [1].activeSelf);
		Assert.Equal ("Objective of level 3", gc.Objectivetxt.text);
		Assert.True (gc.Panels [4].activeSelf);
		Assert.False (gc.Panels [0].activeSelf);
	}

	[Fact]
	public void StartGameStartsTheLevelsManagerAndTheTimer ()
	{
		GameController gc = Start ();
		gc.StartGame ();
		Engine.Play (1);

		Assert.False (gc.Panels [4].activeSelf);
		Assert.True (gc.Panels [0].activeSelf && gc.Map.activeSelf && gc.Controls [3].activeSelf && gc.RCCCamera.activeSelf);
		Assert.True (gc.Weather [3].activeSelf && gc.Weather [5].activeSelf);
		Assert.False (gc.Weather [6].activeSelf);
		// Leveltime[2] is 120, so one second after StartGame the text is expected to read 119.
		Assert.Equal ("Time Left\n119", gc.TimeTxt.text);
	}

	[Fact]
	public void TheCountdownFailsTheLevelBelowOneSecond ()
	{
		GameController gc = Start ();
		// With a 3 s limit the level is expected to fail by 2.1 s, once less than a second is
		// left, and the fail panel to come between 1.8 and 2.1 s after that.
		gc.Leveltime [2] = 3;
		gc.StartGame ();
		Engine.Play (2.1f);

		Assert.True (GameController.failtri);
		Engine.Play (1.8f);
		Assert.False (gc.Panels [2].activeSelf);
		Engine.Play (0.3f);
		Assert.True (gc.Panels [2].activeSelf);
		Assert.False (gc.Controls [3].activeSelf || gc.Panels [0].activeSelf);
		Assert.Equal (0, Time.timeScale);
		// 3 − 2.1 = 0.9: the counter is expected to stay where it fell below 1, and the stub's
		// frames carry a deltaTime of 0 once timeScale is 0.
		Assert.InRange (gc.timecounter, 0.9f, 1);
	}

	[Fact]
	public void TheClockStopsOnceTheLevelIsWon ()
	{
		GameController gc = Start ();
		gc.StartGame ();
		Engine.Play (1);
		GameController.comptri = true;
		float timeLeft = gc.timecounter;
		Engine.Play (1.5f);

		Assert.Equal (timeLeft, gc.timecounter);
		Assert.False (gc.Panels [1].activeSelf);
		Engine.Play (0.6f);
		Assert.True (gc.Panels [1].activeSelf);
	}

	[Fact]
	public void AWinPaysCoinsAndUnlocksTheNextLevelOnlyFromTheHighestUnlocked ()
	{
		// From Levelunlocked 2, the level being played, a win is expected to unlock 3; from 5 it
		// stays 5. The payout is a multiple of 3 from 300 to 897, added to the 50 coins already
		// saved.
		foreach (int unlocked in new int[] { 2, 5 }) {
			GameController gc = Start ();
			PlayerPrefs.SetInt ("coins", 50);
			PlayerPrefs.SetInt ("Levelunlocked", unlocked);
			GameController.comptri = true;
			Engine.Play (2.1f);

			int cash = int.Parse (gc.Cashtext [0].text);
			Assert.InRange (cash, 100 * 3, 299 * 3);
			Assert.Equal (0, cash % 3);
			Assert.Equal (50 + cash, PlayerPrefs.GetInt ("coins"));
			Assert.Equal ((50 + cash).ToString (), gc.Cashtext [1].text);
			Assert.Equal (unlocked == 2 ? 3 : 5, PlayerPrefs.GetInt ("Levelunlocked"));
		}
	}

	[Fact]
	public void PauseAndHelpHideTheOverlaysShowingAndRestoreThem ()
	{
		GameController gc = Start ();
		gc.StartGame ();
		Engine.Play (0.1f);

		foreach (var (hide, show, panel) in new (System.Action, System.Action, int)[] { (gc.Pause, gc.Resume, 3), (gc.Help, gc.Helpcontinue, 5) }) {
			hide ();
			Assert.True (gc.Panels [panel].activeSelf);
			Assert.False (gc.Controls [3].activeSelf || gc.Map.activeSelf || gc.Panels [0].activeSelf);
			Assert.Equal (0, Time.timeScale);
			show ();
			Assert.False (gc.Panels [panel].activeSelf);
			Assert.True (gc.Controls [3].activeSelf && gc.Map.activeSelf && gc.Panels [0].activeSelf);
			Assert.False (gc.Controls [0].activeSelf || gc.Loading.activeSelf || gc.Progressbarpanel.activeSelf);
			Assert.Equal (1, Time.timeScale);
		}
		Assert.Equal ("Objective of level 3", gc.Helptxt.text);
	}

	[Fact]
	public void RestartMainMenuAndNextLoadTheirScenes ()
	{
		GameController gc = Start ();

		gc.MainMenu ();
		Assert.Equal (0, Application.loadedLevel);
		gc.Restart ();
		Assert.Equal (1, Application.loadedLevel);
		gc.MainMenu ();
		gc.Next ();
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelSelected"));
		Assert.Null (GameObject.Find ("GameController"));
	}
}
