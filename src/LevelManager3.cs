/*
 * Runs one truck-delivery level, with the shared UI and timer state kept on
 * GameController._instance. Start hides the skip button, registers this object in the static _inst
 * and shows the objective panel for the current LevelNo. StartGame starts the level timer, shows
 * the truck controls and camera, and three seconds later turns on the minimap marker of the
 * delivery target. While Truckreached is true, Update fills the Loading bar. When the bar is full
 * enough, Update swaps the first truck for the second and schedules Complete, which raises
 * GameController.comptri.
 */
using EasyRoads3Dv3;
using MEC;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager3 : MonoBehaviour
{
    public GameObject[] LevelTrucks;
    public Image Loading;
    public bool Truckreached;
    public static LevelManager3 _inst;
    // Use this for initialization
    void Start()
    {

        GameController._instance.Skipbtn.SetActive(false);
        Truckreached = false;
        _inst = this;
        GameController._instance.Objectivetxt.text = GameController._instance.Objectivelevels[GameController._instance.LevelNo];
        GameController._instance.Panels[4].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Truckreached)
        {
            if (!Loading.gameObject.activeInHierarchy)
            {
                Loading.gameObject.SetActive(true);
            }
            // The fill grows by 0.2 per scaled second, so going from 0 to the 0.9 threshold takes
            // about 4.5 seconds of play.
            Loading.fillAmount += Time.deltaTime * 0.2f;
            if (Loading.fillAmount >= 0.9f)
            {
                Invoke("Complete", 3);
                // Truckreached is cleared in the same frame as the Invoke, so Complete is
                // scheduled only once and the bar stops filling.
                Truckreached = false;
                GameController._instance.Controls[3].SetActive(false);
                LevelTrucks[0].SetActive(false);
                LevelTrucks[1].SetActive(true);
                Loading.gameObject.SetActive(false);
            }
            else
            {
                if (!Truckreached)
                {
                    Loading.fillAmount = 0;
                }
            }
        }
    }
    void Complete()
    {
        GameController.comptri = true;

    }
    public void StartGame()
    {
        GameController._instance.Panels[0].SetActive(true);
        GameController.timestart = true;
        // The countdown starts from the per-level time indexed by the current LevelNo.
        GameController._instance.timecounter = GameController._instance.Leveltime[GameController._instance.LevelNo];
        GameController._instance.Controls[3].SetActive(true);
        GameController._instance.Presentvahicle = GameObject.FindGameObjectWithTag("Player");
        GameController._instance.RCCCamera.SetActive(true);
        Invoke("mapinv", 3);
        GameController._instance.Collissionbar.SetActive(true);
    }
    void mapinv()
    {
        // GameObject.Find matches by name and only finds active objects, so the target must exist
        // and be active when this runs three seconds later.
        GameObject g = GameObject.Find("Reach position truck");
        g.GetComponent<bl_MiniMapItem>().enabled = true;
    }
}
