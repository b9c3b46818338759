using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The engine stand-in is static: each test starts from empty saved settings, and the physics
/// engine's trigger messages are sent as it would send them.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest ()
	{
		PlayerPrefs.DeleteAll ();
	}

	protected static void Send (GameObject trigger, string message, GameObject other)
	{
		trigger.SendMessage (message, other.GetComponent<Collider> ());
	}
}
