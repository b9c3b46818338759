/*
 * Runs a truck level that opens with a storm intro seen through StartCamera. After five seconds,
 * or on an earlier call, startwait ends the intro, shows the objective and activates the first
 * truck. StartGame shows the truck controls and the excavator switch, and moves the truck to the
 * LevelTrucks[1] marker. Two seconds later mapinv makes the Player-tagged object the present
 * vehicle and lights the minimap marker. Update does nothing, and Complete raises
 * GameController.comptri when it is called.
 */
using MEC;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager8 : MonoBehaviour
{
    public GameObject[] LevelTrucks;
    public Image Loading;
    public GameObject[] Reachpos;
    public bool Truckreached;
    public bool exereached;
    public int Doneval;
    public GameObject Storm;
    public GameObject StartCamera;
    public static LevelManager8 _inst;
    private bool skipbool;
    // Use this for initialization
    void Start()
    {
        Doneval = 0;
        exereached = false;
        Truckreached = false;
        _inst = this;
        StartCamera.SetActive(true);
        Invoke("startwait", 5);
        GameController._instance.Skipbtn.SetActive(true);
    }

    /// <summary>
    /// Delay performs the same intro-ending steps as startwait but does not set skipbool, so a
    /// later startwait call still runs them again.
    /// </summary>
    public void Delay()
    {
        Storm.SetActive(false);
        GameController._instance.Objectivetxt.text = GameController._instance.Objectivelevels[GameController._instance.LevelNo];
        GameController._instance.Skipbtn.SetActive(false);
        GameController._instance.Panels[4].SetActive(true);
        StartCamera.SetActive(false);
        LevelTrucks[0].SetActive(true);
    }

    public void startwait()
    {
        if (!skipbool)
        {
            skipbool = true;

            GameController._instance.Skipbtn.SetActive(false);
            StartCamera.SetActive(false);
            Storm.SetActive(false);
            GameController._instance.Objectivetxt.text = GameController._instance.Objectivelevels[GameController._instance.LevelNo];
            GameController._instance.Panels[4].SetActive(true);
            LevelTrucks[0].SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {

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
        GameController._instance.Controls[0].SetActive(true);
        GameController._instance.Controlexaswitch.SetActive(true);
        LevelTrucks[0].SetActive(true);
        // The truck is activated first and then moved onto the LevelTrucks[1] marker.
        LevelTrucks[0].transform.position = LevelTrucks[1].transform.position;
        Invoke("mapinv", 2);
        GameController._instance.Collissionbar.SetActive(true);
    }
    void mapinv()
    {
        // Until this runs, two seconds after StartGame, Presentvahicle keeps whatever value it had
        // before.
        GameController._instance.Presentvahicle = GameObject.FindGameObjectWithTag("Player");
        Reachpos[0].GetComponent<bl_MiniMapItem>().enabled = true;
    }
}
