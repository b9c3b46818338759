/*
 * Runs a two-part level: an intro with the start cameras and a storm, a truck part, and an
 * excavator part. startwait runs after six seconds or on an earlier call. It ends the intro, shows
 * the objective, enables Part1 and the cones, and places the truck at its spawn marker. StartGame
 * starts the timer, shows the truck controls and enables the target's minimap marker two seconds
 * later. Setting partbool switches to Part2 with the excavator controls, and
 * GameController.comptri silences the excavator sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager7 : MonoBehaviour
{
    public GameObject Part1;
    public GameObject Part2;
    public GameObject[] leveltrucks;
    public GameObject ExaSound;
    public GameObject StartCameras;
    public GameObject Cones;
    public GameObject Storm;
    public GameObject[] Reachpos;
    public bool partbool;
    public static LevelManager7 _inst;
    /// <summary>
    /// startwait can be reached both by the timed Invoke and by outside callers, so this flag lets
    /// it run once.
    /// </summary>
    private bool skipbool;
    void Start()
    {
        GameController._instance.Skipbtn.SetActive(true);
        partbool = false;
        StartCameras.SetActive(true);
        _inst = this;
        Invoke("startwait", 6);
    }

    // Update is called once per frame
    void Update()
    {
        // partbool is public and is not cleared here, so while it stays true the switch to Part2
        // repeats every frame, including the tag lookup.
        if (partbool)
        {
            GameController._instance.Presentvahicle = GameObject.FindGameObjectWithTag("Exavator");
            GameController._instance.Controls[0].SetActive(false);
            GameController._instance.Controls[1].SetActive(true);
            GameController._instance.Progressbarpanel.SetActive(true);
            Part1.SetActive(false);
            leveltrucks[0].SetActive(false);
            Part2.SetActive(true);
        }

        if (GameController.comptri)
        {
            ExaSound.SetActive(false);
        }
    }


    public void startwait()
    {
        if (!skipbool)
        {
            skipbool = true;
            GameController._instance.Skipbtn.SetActive(false);
            StartCameras.SetActive(false);
            Storm.SetActive(false);
            GameController._instance.Objectivetxt.text = GameController._instance.Objectivelevels[GameController._instance.LevelNo];
            GameController._instance.Panels[4].SetActive(true);
            Part1.SetActive(true);
            Cones.SetActive(true);
            // leveltrucks[1] is used only as the position where the truck appears.
            leveltrucks[0].transform.position = leveltrucks[1].transform.position;
            leveltrucks[0].SetActive(true);
        }
    }

    public void StartGame()
    {
        GameController._instance.Panels[0].SetActive(true);
        GameController.timestart = true;
        GameController._instance.timecounter = GameController._instance.Leveltime[GameController._instance.LevelNo];
        GameController._instance.Controls[0].SetActive(true);
        GameController._instance.Presentvahicle = leveltrucks[0];
        Invoke("mapinv", 2);
        GameController._instance.Collissionbar.SetActive(true);
    }
    void mapinv()
    {
        // Reachpos[0] must carry a bl_MiniMapItem, or GetComponent returns null and this line
        // throws.
        Reachpos[0].GetComponent<bl_MiniMapItem>().enabled = true;
    }
}
