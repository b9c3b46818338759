/*
 * Sets up an excavator-only level. Start shows the objective and makes the object tagged Exavator
 * the present vehicle. StartGame starts the level timer and turns on control sets 1 and 2. Update
 * switches off the excavator sound object once GameController.comptri is set.
 */
using EasyRoads3Dv3;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager5 : MonoBehaviour
{
    public GameObject Exasound;
    public AudioSource audiosource;
    public AudioClip Dropwoodsound;
    public static LevelManager5 _inst;
    void Start()
    {
        _inst = this;
        GameController._instance.Objectivetxt.text = GameController._instance.Objectivelevels[GameController._instance.LevelNo];
        GameController._instance.Panels[4].SetActive(true);
        // FindGameObjectWithTag returns null if no active object has this tag at Start.
        GameController._instance.Presentvahicle = GameObject.FindGameObjectWithTag("Exavator");
        GameController._instance.Progressbarpanel.SetActive(true);
        // This replaces any AudioSource set in the inspector with the one on this object, or with
        // null if there is none.
        audiosource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameController.comptri)
        {
            Exasound.SetActive(false);
        }
    }

    public void StartGame()
    {
        GameController._instance.Panels[0].SetActive(true);
        GameController.timestart = true;
        GameController._instance.timecounter = GameController._instance.Leveltime[GameController._instance.LevelNo];
        GameController._instance.Controls[1].SetActive(true);
        GameController._instance.Controls[2].SetActive(true);
    }


}
