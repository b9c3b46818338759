/*
 * Runs a two-stage level: an intro cutscene, a truck drive, and then an excavator stage. Start
 * shows the intro cameras, swaps the crane models and plays the crash sound. Three seconds later
 * it freezes the pedestrians, and at six seconds startwait ends the intro and pauses time while
 * the objective panel is shown. Update fills the Loading bar first while the truck waits at its
 * target. Once that bar is full, control passes to the excavator in LevelTrucks[1]. Update then
 * fills the bar again while Exareached holds, and raises GameController.comptri when it is full.
 */
using EasyRoads3Dv3;
using MEC;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager4 : MonoBehaviour
{
    public GameObject StartCameras;
    public GameObject EndCamera;
    public GameObject[] LevelTrucks;
    public GameObject Cones;
    public Image Loading;
    public GameObject[] Reachpos;
    public GameObject ExaCamera;
    public bool Truckreached;
    public bool Exareached;
    public GameObject[] Cranes;
    public AudioSource audiosource;
    public AudioClip Crash;
    public static LevelManager4 _inst;
    /// <summary>
    /// startwait is both invoked on a timer and public, so this flag lets its body run only for the
    /// first caller.
    /// </summary>
    private bool skipbool;
    // Use this for initialization
    void Start()
    {
        Exareached = false;
        Truckreached = false;
        _inst = this;
        StartCameras.SetActive(true);
        Invoke("StartAnim", 3);
        Invoke("startwait", 6);
        Cranes[0].SetActive(false);
        Cranes[1].SetActive(true);
        audiosource.PlayOneShot(Crash);
        GameController._instance.Skipbtn.SetActive(true);
    }

    void Update()
    {

        // Requiring Controls[3] to be active stops this stage after the handover below hides those
        // controls, even if Truckreached stays true.
        if (Truckreached && GameController._instance.Controls[3].activeInHierarchy)
        {
            if (!Loading.gameObject.activeInHierarchy)
            {
                Loading.gameObject.SetActive(true);
            }
            Loading.fillAmount += Time.deltaTime * 0.2f;
            if (Loading.fillAmount >= 0.9f)
            {

                Loading.gameObject.SetActive(false);
                GameController._instance.Controls[3].SetActive(false);
                GameController._instance.Controls[0].SetActive(true);
                // Making the first truck kinematic stops physics from moving it once the player
                // has left it.
                LevelTrucks[0].GetComponent<Rigidbody>().isKinematic = true;
                // The last child of LevelTrucks[1] must carry a Camera, which is enabled before
                // the excavator object is activated.
                LevelTrucks[1].transform.GetChild(LevelTrucks[1].transform.childCount - 1).gameObject.GetComponent<Camera>().enabled = true;
                LevelTrucks[1].SetActive(true);
                // LevelTrucks[2] serves only as the spawn point for the excavator.
                LevelTrucks[1].transform.position = LevelTrucks[2].transform.position;
                ExaCamera.SetActive(true);
                GameController._instance.Presentvahicle = LevelTrucks[1];
                GameController._instance.RCCCamera.SetActive(false);
                Reachpos[0].SetActive(false);
                Reachpos[1].SetActive(true);
                // The bar is reset to zero so that the excavator stage starts filling from empty.
                Loading.fillAmount = 0;
                print("Done");
            }
        }
        else
        {
            if (!Truckreached)
            {
                Loading.fillAmount = 0;
            }
        }

        if (Exareached)
        {
            if (!Loading.gameObject.activeInHierarchy)
            {
                Loading.gameObject.SetActive(true);
            }
            Loading.fillAmount += Time.deltaTime * 0.2f;
            if (Loading.fillAmount >= 0.9f)
            {
                Loading.gameObject.SetActive(false);
                GameController.comptri = true;
            }
            else
            {
                if (!Exareached)
                {
                    Loading.fillAmount = 0;
                }
            }
        }
    }

    void StartAnim()
    {
        // Every child of this object's first child must have a pedistriansmovementscript, or
        // GetComponent returns null and setting speed throws.
        for (int i = 0; i <= gameObject.transform.GetChild(0).childCount - 1; i++)
        {
            gameObject.transform.GetChild(0).GetChild(i).gameObject.GetComponent<pedistriansmovementscript>().speed = 0;
        }
    }

    public void startwait()
    {
        if (!skipbool)
        {
            skipbool = true;
            GameController._instance.Skipbtn.SetActive(false);
            // FindGameObjectWithTag returns null when no active object has the tag, which the null
            // check allows for.
            GameObject g = GameObject.FindGameObjectWithTag("Startcamera");
            if (g != null)
            {
                g.SetActive(false);
            }
            LevelTrucks[0].SetActive(true);
            GameController._instance.Presentvahicle = LevelTrucks[0];
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            GameController._instance.Objectivetxt.text = GameController._instance.Objectivelevels[GameController._instance.LevelNo];
            GameController._instance.Panels[4].SetActive(true);
            // With timeScale at 0, scaled timers stop, so the Invoke delay in StartGame only
            // starts counting once timeScale is above zero again.
            Time.timeScale = 0;
        }
    }
    public void StartGame()
    {
        GameController._instance.Panels[0].SetActive(true);
        GameController.timestart = true;
        GameController._instance.timecounter = GameController._instance.Leveltime[GameController._instance.LevelNo];
        GameController._instance.Controls[3].SetActive(true);
        GameController._instance.RCCCamera.SetActive(true);
        // The cones appear four scaled seconds after the game starts.
        Invoke("conesload", 4);
        GameController._instance.Collissionbar.SetActive(true);
    }

    void conesload()
    {
        Cones.SetActive(true);
        // The last child of Cones must carry the bl_MiniMapItem that marks the target on the
        // minimap.
        Cones.transform.GetChild(Cones.transform.childCount - 1).gameObject.GetComponent<bl_MiniMapItem>().enabled = true;

    }
    void EndLevel()
    {

    }
}
