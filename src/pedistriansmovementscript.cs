using UnityEngine;

/// <summary>
/// Walks its pedestrian forward at speed units a second; the level intros and Vehiclestoper stop
/// it by setting speed to 0.
/// </summary>
public class pedistriansmovementscript : MonoBehaviour {
	public float speed;

	void Update () {
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
	}
}
