/*
 * Runs a truck-delivery level with the same flow as the other single-truck managers, and Start
 * leaves the skip button as it is. Start registers _inst and shows the objective for the current
 * LevelNo. StartGame starts the timer, shows the truck controls and camera, and takes the
 * Player-tagged object as the present vehicle. While Truckreached is true, Update fills the
 * Loading bar. At 0.9 it swaps the first truck for the second and raises completion three seconds
 * later through Complete.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager9 : MonoBehaviour
{
    public GameObject[] LevelTrucks;
    public Image Loading;
    public bool Truckreached;
    public static LevelManager9 _inst;
    void Start()
    {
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
            // At 0.2 per scaled second, the bar takes about 4.5 seconds to go from 0 to 0.9.
            Loading.fillAmount += Time.deltaTime * 0.2f;
            if (Loading.fillAmount >= 0.9f)
            {
                // Truckreached is cleared right after this Invoke, so the three-second Complete
                // call is scheduled only once.
                Invoke("Complete", 3);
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
        GameController._instance.timecounter = GameController._instance.Leveltime[GameController._instance.LevelNo];
        GameController._instance.Controls[3].SetActive(true);
        GameController._instance.Presentvahicle = GameObject.FindGameObjectWithTag("Player");
        GameController._instance.RCCCamera.SetActive(true);
        Invoke("mapinv", 3);
        GameController._instance.Collissionbar.SetActive(true);
    }
    void mapinv()
    {
        // GameObject.Find matches by exact name and skips inactive objects, so the target must be
        // active when this runs.
        GameObject g = GameObject.Find("Reach position truck");
        g.GetComponent<bl_MiniMapItem>().enabled = true;
    }
}
