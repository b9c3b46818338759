/*
 * Runs a truck-delivery level that ends as soon as the Loading bar fills, with no handover to a
 * second truck. Start shows the objective, hides the truck controls and gives the first truck to
 * GameController as the present vehicle. StartGame then shows the controls, starts the timer and
 * replaces the present vehicle with the object tagged Player. While Truckreached is true, Update
 * fills the bar at 0.2 per second, and GameController.comptri is raised when it reaches 0.9.
 */
using EasyRoads3Dv3;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager6 : MonoBehaviour
{
    public GameObject[] LevelTrucks;
    public Image Loading;
    public bool Truckreached;
    public static LevelManager6 _inst;
    // Use this for initialization
    void Start()
    {
        Truckreached = false;
        _inst = this;
        // The truck controls stay hidden until StartGame turns them back on.
        GameController._instance.Controls[3].SetActive(false);
        GameController._instance.RCCCamera.SetActive(true);
        GameController._instance.Objectivetxt.text = GameController._instance.Objectivelevels[GameController._instance.LevelNo];
        GameController._instance.Panels[4].SetActive(true);
        // This assignment holds only until StartGame looks up the Player-tagged object.
        GameController._instance.Presentvahicle = LevelTrucks[0];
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
            // Starting from empty, about 4.5 scaled seconds of waiting reach the 0.9 threshold.
            Loading.fillAmount += Time.deltaTime * 0.2f;
            if (Loading.fillAmount >= 0.9f)
            {
                // Completion is flagged here at once, in the same frame the threshold is crossed,
                // and Truckreached is cleared so this block runs only once.
                GameController.comptri = true;
                Truckreached = false;
                GameController._instance.Controls[3].SetActive(false);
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
        // The minimap marker is enabled after three seconds, and only if an active object with
        // this exact name exists by then.
        Invoke("mapinv", 3);
        GameController._instance.Collissionbar.SetActive(true);
    }
    void mapinv()
    {
        GameObject g = GameObject.Find("Reach position truck");
        g.GetComponent<bl_MiniMapItem>().enabled = true;
    }
}
