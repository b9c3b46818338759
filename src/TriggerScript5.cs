/*
 * Handles log transport: on a "pickwood" trigger, a "woodpieces" object other than "Mylog" is
 * destroyed and shown as woodonroad; the "Mylog" log entering fills the next Woodintruck slot,
 * sets the progress bar to drops/3 and completes the level at three.
 */
using UnityEngine;

public class TriggerScript5 : MonoBehaviour {
	public  int woodval;

	public GameObject[] Woodintruck;
	public GameObject woodonroad;
	float drops;
	void Start () {
		woodval=0;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="woodpieces" && gameObject.tag=="pickwood"&&col.gameObject.name!="Mylog")
		{
			
			if(woodonroad.activeInHierarchy==false)
			{
			
				LevelManager5._inst.audiosource.PlayOneShot(LevelManager5._inst.Dropwoodsound);
				Destroy(col.gameObject);
				woodonroad.SetActive(true);
			
			}
		}
		else if(col.gameObject.tag=="woodpieces" && col.gameObject.name=="Mylog" && woodval<Woodintruck.Length)
		{
			LevelManager5._inst.audiosource.PlayOneShot(LevelManager5._inst.Dropwoodsound);
			woodonroad.SetActive(false);
						
				// The woodval < Woodintruck.Length guard keeps this index in range; later logs are
				// ignored.
				Woodintruck[woodval].SetActive(true);
			woodval++;
				
			drops++;
			
			
			float step=drops/3;
			print(drops);
			GameController._instance.Progressbar.value=step;
			if(woodval>=3)
			{
				GameController.comptri = true;
			}
			
		}
		
		
	}
}
