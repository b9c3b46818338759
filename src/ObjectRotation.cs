using UnityEngine;

/// <summary>
/// Turns its object every frame while enabled, as vehiclerotation does; the cutter's blade starts
/// with it disabled until LevelManager1.cutternButton.
/// </summary>
public class ObjectRotation : MonoBehaviour
{
	void Update ()
	{
		this.gameObject.transform.Rotate (0,0.45f,0);
	}
}
