using UnityEngine;

public class vehiclerotation : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
			
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns 0.45 degrees per frame, so speed follows frame rate: 60 fps gives 27 degrees per
		// second.
		this.gameObject.transform.Rotate (0,0.45f,0);
	}

}
