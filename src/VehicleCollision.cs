/*
 * Allows three collisions: each one increments colval, shows 3 - colval as remaining, and the
 * third sets GameController's fail flag; Start shows the count from the inspector value.
 */
using UnityEngine;

public class VehicleCollision : MonoBehaviour {
	public int colval;
	int left;
	// Use this for initialization
	void Start () {
		left=3-colval;
		GameController._instance.Collissiontxt.text="Collissions Left\n"+left;
	}
	
	void OnCollisionEnter(Collision collision)
	{
			colval++;
			left=3-colval;
				GameController._instance.Collissiontxt.text="Collissions Left\n"+left;
			if(colval==3)
			{
			GameController.failtri = true;
			}
	}
}
