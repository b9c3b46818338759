using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared on/off flag plus a reference to the suspension object.
/// </summary>
public class suspensionmanager : MonoBehaviour
{
    public static bool value;
    public GameObject Suspensionobj;
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
}
