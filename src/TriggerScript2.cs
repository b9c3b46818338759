/*
 * Handles snow hauling by tag: "Snowparticles" entering while Snowmesh is hidden loads snow,
 * "snowthrow" entering while a "Snowinexa" object exists unloads it onto the next pile under
 * Snowtrans, raises the progress bar and shows snowstorm until Snoweffect runs two seconds later,
 * and "Exavator" sets the completion flag.
 */
using UnityEngine;

public class TriggerScript2 : MonoBehaviour {

	public 	GameObject Snowmesh;
	public GameObject Fallingsnow;
	public GameObject Snowtrans;
	public GameObject Snowfountain;
	public GameObject snowstorm;
	GameObject lastsnowbox;
	GameObject Snowparti;
	float drops;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col)
	{
		GameObject Snowparti=GameObject.FindGameObjectWithTag("Snowinexa");
		int placed=0;
		if(col.gameObject.tag=="Snowparticles"  && Snowmesh.activeInHierarchy==false)
		{
			Snowmesh.SetActive(true);
		
			  
			// The parent is taken before the particle is destroyed; its second child, if it has
			// one, is then activated.
			lastsnowbox=col.gameObject.transform.parent.gameObject;
			
			Destroy(col.gameObject);
			if(lastsnowbox.transform.childCount>1)
			{
				
			lastsnowbox.transform.GetChild(1).gameObject.SetActive(true);
			}
			
		}
		else if(col.gameObject.tag=="snowthrow" && Snowparti!=null)
		{  
			
		    Snowmesh.SetActive(false);
			int i=0;
			// Finds the first inactive child of Snowtrans: with children 0 and 1 active, i stops
			// at 2, which also completes the level. With all children active, i runs past the end
			// and nothing is placed.
			while(placed==0)
			{
				
				if(i>Snowtrans.transform.childCount-1)
				{
					break;
				}
					
             if(Snowtrans.transform.GetChild(i).gameObject.activeInHierarchy==true && 	Snowmesh.activeInHierarchy==false)
			 {
		   	
				  i++;
             }
             else if(Snowtrans.transform.GetChild(i).gameObject.activeInHierarchy==false && 	Snowmesh.activeInHierarchy==false)
			 {
				 if(i!=0)
				 {
				 Snowtrans.transform.GetChild(i-1).gameObject.SetActive(true);
				 }
				Snowtrans.transform.GetChild(i).gameObject.SetActive(true);
			    Invoke("Snoweffect",2f);
			    placed=1;
			 if(i==2)
				{
					GameController.comptri = true;
				}
				
				    // Counts the drops for this instance: 1, 2, 3 give bar values 0.33, 0.67, 1.0.
				    // The third pile (index 2) completes the level.
				    drops++;
				
				
				    float step=drops/3;
				    print(drops);
					GameController._instance.Progressbar.value=step;
			 }
			
			else if(Snowmesh.activeInHierarchy==true)
				{
					Snowmesh.SetActive(false);
				}
			
			}
			Snowmesh.SetActive(false);
			snowstorm.SetActive(true);
			
			
		}
		else if(col.gameObject.tag=="Exavator")
		{
			GameController.comptri = true;
		
		}
		else if(col.gameObject.tag=="Truck")
		{
			
		
		}
		
	}
	void Snoweffect()
   {
	Snowfountain.SetActive(false);
	snowstorm.SetActive(false);
	
	
	}

}
