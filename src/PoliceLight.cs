/*
 * Blinks police lights on a one-second timer: two lights alternate, starting with the second one
 * lit, and a single light switches off and on.
 */
using UnityEngine;

public class PoliceLight : MonoBehaviour {
	public GameObject[] Lights;
	float time;
	int value;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		time = time + Time.deltaTime;
		if (time >= 1)
		{
			if (Lights.Length == 2)
			{
				if (value == 0)
				{
					Lights[0].GetComponent<Light>().intensity = 0;
					Lights[1].GetComponent<Light>().intensity = 1;
					value = 1;
				}
				else if (value == 1)
				{
					Lights[0].GetComponent<Light>().intensity = 1;
					Lights[1].GetComponent<Light>().intensity = 0;
					value = 0;
				}
			}
			if (Lights.Length == 1)
			{
				if (value == 0)
				{
					Lights[0].GetComponent<Light>().intensity = 0;
					value = 1;
				}
				else if (value == 1)
				{
					Lights[0].GetComponent<Light>().intensity = 1;
					value = 0;
				}
			}
			// Resetting to zero drops any overshoot past one second; arrays of any other length
			// still reset the timer but change no light.
			time = 0;
		}
	}
}
