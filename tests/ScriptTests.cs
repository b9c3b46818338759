/*
 * Tests gameplay scripts by building a scene with Scene.Build, advancing simulated time with
 * Engine.Play, and then checking transforms, light intensities, UI objects or recorded calls.
 * Gizmos.drawn and AndroidJavaObject.calls are shared lists that keep growing, so tests that read
 * them clear them before acting.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScriptTests : EngineTest
{
	/// <summary>
	/// Positions and angles after simulated frames carry float rounding, so each axis is compared
	/// to two decimal places only.
	/// </summary>
	static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.Equal (expected.x, actual.x, 2);
		Assert.Equal (expected.y, actual.y, 2);
		Assert.Equal (expected.z, actual.z, 2);
	}

	[Fact]
	public void VehicleCollisionCountsDownAndTheThirdFailsTheLevel ()
	{
		GameController gc = Scene.Build (2);
		Scene.Make ("Truck").AddComponent<VehicleCollision> ();
		Engine.Play (0.1f);
		Assert.Equal ("Collissions Left\n3", gc.Collissiontxt.text);

		// The counter starts at 3, and each OnCollisionEnter message lowers it by one, so two hits
		// show 1 while failtri is still false.
		GameObject.Find ("Truck").SendMessage ("OnCollisionEnter", new Collision ());
		GameObject.Find ("Truck").SendMessage ("OnCollisionEnter", new Collision ());
		Assert.Equal ("Collissions Left\n1", gc.Collissiontxt.text);
		Assert.False (GameController.failtri);
		GameObject.Find ("Truck").SendMessage ("OnCollisionEnter", new Collision ());
		Assert.Equal ("Collissions Left\n0", gc.Collissiontxt.text);
		// The failure panel, Panels[2], is checked only after 2.1 more seconds, so the level does
		// not fail at the moment of the third hit.
		Engine.Play (2.1f);
		Assert.True (gc.Panels [2].activeSelf);
	}

	[Fact]
	public void AStopperStopsAWalkingPedestrianAndTurnsItselfOff ()
	{
		Scene.Build (2);
		GameObject pedestrian = Scene.Body ("Pedestrian", null, "Untagged");
		pedestrian.transform.eulerAngles = new Vector3 (0, 90, 0);
		pedestrian.AddComponent<pedistriansmovementscript> ().speed = 2;
		GameObject stopper = Scene.Make ("Stopper");
		stopper.AddComponent<Vehiclestoper> ();
		// The 90 degree yaw points the pedestrian along +x, so a speed of 2 for one second ends at
		// (2,0,0).
		Engine.Play (1);
		Near (new Vector3 (2, 0, 0), pedestrian.transform.position);

		Send (stopper, "OnTriggerEnter", pedestrian);
		// A second of play after the trigger leaves the position unchanged, which shows that the
		// zeroed speed stops movement, and the stopper deactivates itself.
		Engine.Play (1);
		Assert.Equal (0, pedestrian.GetComponent<pedistriansmovementscript> ().speed);
		Assert.False (stopper.activeSelf);
		Near (new Vector3 (2, 0, 0), pedestrian.transform.position);
	}

	[Fact]
	public void PoliceLightsAlternate ()
	{
		Scene.Build (2);
		Light[] lights = { Scene.Add<Light> ("Red"), Scene.Add<Light> ("Blue"), Scene.Add<Light> ("Lone") };
		Scene.Add<PoliceLight> ("Pair").Lights = new GameObject[] { lights [0].gameObject, lights [1].gameObject };
		Scene.Add<PoliceLight> ("Single").Lights = new GameObject[] { lights [2].gameObject };

		Engine.Play (0.5f);
		Assert.Equal (new float[] { 0, 0, 0 }, new float[] { lights [0].intensity, lights [1].intensity, lights [2].intensity });
		// The lights are dark at 0.5 s, and by 1.1 s the pair's second light is on. By 2.1 s the
		// pair has flipped, and the lone light follows the first slot's timing.
		Engine.Play (0.6f);
		Assert.Equal (new float[] { 0, 1, 0 }, new float[] { lights [0].intensity, lights [1].intensity, lights [2].intensity });
		Engine.Play (1);
		Assert.Equal (new float[] { 1, 0, 1 }, new float[] { lights [0].intensity, lights [1].intensity, lights [2].intensity });
	}

	[Fact]
	public void SmoothFollowSettlesBehindAndAboveItsTargetLookingAtIt ()
	{
		Scene.Build (2);
		Transform target = Scene.Make ("Truck").transform;
		target.position = new Vector3 (5, 1, 5);
		target.eulerAngles = new Vector3 (0, 90, 0);
		SmoothFollow follow = Scene.Add<SmoothFollow> ("Camera");
		Scene.Add<SmoothFollow> ("Idle camera").transform.position = new Vector3 (1, 2, 3);
		follow.target = target;
		// Six seconds let the camera settle. With the target at (5,1,5) facing +x, it ends 10
		// units behind and 5 above, at (-5,6,5), pitched atan(5/10) ≈ 26.57 degrees. A camera with
		// no target stays where it was put.
		Engine.Play (6);

		Near (new Vector3 (-5, 6, 5), follow.transform.position);
		Assert.Equal (90, follow.transform.eulerAngles.y, 1);
		Assert.Equal (26.57f, follow.transform.eulerAngles.x, 1);
		Near (new Vector3 (1, 2, 3), GameObject.Find ("Idle camera").transform.position);
	}

	[Fact]
	public void VehicleRotationTurnsItsObjectEachFrame ()
	{
		Scene.Build (2);
		vehiclerotation wheel = Scene.Add<vehiclerotation> ("Wheel");
		Engine.Play (1);

		// One simulated second gives 27 degrees of yaw.
		Assert.Equal (27, wheel.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void GizmoPathDrawsALineAndASphereToEachNextChild ()
	{
		Scene.Build (2);
		GameObject path = Scene.Make ("Path");
		path.AddComponent<Gizmopathscript> ();
		Vector3[] points = { new Vector3 (0, 0, 0), new Vector3 (1, 0, 0), new Vector3 (1, 0, 2) };
		foreach (Vector3 point in points)
			Scene.Make ("Point", path).transform.position = point;
		Gizmos.drawn.Clear ();
		path.SendMessage ("OnDrawGizmos");

		// Three points give two steps. Each step draws a blue line from one child to the next and
		// a 0.3 wire sphere at the next child, so the first point gets no sphere.
		Assert.Equal (new object[][] {
			new object[] { "DrawLine", Color.blue, points [0], points [1] },
			new object[] { "DrawWireSphere", Color.blue, points [1], 0.3f },
			new object[] { "DrawLine", Color.blue, points [1], points [2] },
			new object[] { "DrawWireSphere", Color.blue, points [2], 0.3f }
		}, Gizmos.drawn);
	}

	[Fact]
	public void ShareTextStartsASendIntentFromTheCurrentActivity ()
	{
		AndroidJavaObject.calls.Clear ();
		ShareApp.shareText ();

		// The intent gets its action, type, subject and text before the current activity starts
		// it.
		Assert.Equal (new string[] {
			"android.content.Intent.setAction(android.content.Intent.ACTION_SEND)",
			"android.content.Intent.setType(text/plain)",
			"android.content.Intent.putExtra(android.content.Intent.EXTRA_SUBJECT, " + ShareApp.subject + ")",
			"android.content.Intent.putExtra(android.content.Intent.EXTRA_TEXT, " + ShareApp.body + ")",
			"com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)"
		}, AndroidJavaObject.calls);
	}

	[Fact]
	public void ControlButtonsSwitchTheControls ()
	{
		GameController gc = Scene.Build (2);
		Engine.Play (0.1f);
		// Control 0 is forced active before each switch, so the false check shows the switch
		// itself hides it.
		gc.Controls [0].SetActive (true);
		gc.joystickOn ();
		Assert.False (gc.Controls [0].activeSelf);
		Assert.True (gc.Controls [1].activeSelf);
		gc.Controls [0].SetActive (true);
		gc.joystickOff ();
		Assert.False (gc.Controls [0].activeSelf);

		// DrivingControls reactivates whatever Previouscontrols holds, hides the switch panel and
		// sets the button to the second sprite.
		gc.Previouscontrols = gc.Controls [3];
		gc.Controlexaswitch.SetActive (true);
		gc.DrivingControls ();
		Assert.True (gc.Controls [3].activeSelf);
		Assert.False (gc.Controlexaswitch.activeSelf);
		Assert.Same (gc.Controlexaswitchimg [1], gc.Controlexaswitchbtn.GetComponent<Image> ().overrideSprite);
	}
}
