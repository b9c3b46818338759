/*
 * Zeroes the pedistriansmovementscript speed of whatever enters, then switches this trigger off.
 */
using UnityEngine;

public class Vehiclestoper : MonoBehaviour {
	void OnTriggerEnter(Collider col)
	{
		col.gameObject.GetComponent<pedistriansmovementscript>().speed=0;
		gameObject.SetActive(false);
		
	}
}
