/*
 * Only holds inspector-set object references and an integer; Start and Update are empty, so it
 * acts on nothing.
 */
using UnityEngine;

public class Triggeerscript : MonoBehaviour {
	public GameObject Snowmesh;
	public GameObject Fallingsnow;
	public GameObject Snowtrans;
	public GameObject Snowfountain;
	public GameObject snowstorm;
    GameObject lastsnowbox;
	GameObject Snowparti;
	public int colvalue;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
