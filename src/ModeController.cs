/*
 * Shows one mode panel at a time on top of the MainMenuController on the same GameObject; mode
 * holds the chosen index, and -1 means none.
 */
using UnityEngine;

public class ModeController : MonoBehaviour
{

 

    public GameObject[] Modes;
    public int mode=-1;
	// Use this for initialization
	void Start ()
    {
        foreach (GameObject md in Modes)
        {
            md.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void BackToModeSelection()
    {

        mode = -1;
        GetComponent<MainMenuController>().MainMenuPanal.SetActive(false);
        GetComponent<MainMenuController>().ModeSelection.SetActive(true);
        foreach (GameObject md in Modes)
        {
            md.SetActive(false);
        }
    }

    public void SelectModeNo(int mod)
    {
        GetComponent<MainMenuController>().ModeSelection.SetActive(false);
        // Logs the previous mode, because it runs before the assignment.
        Debug.Log("Mode No   " + mode);
        mode = mod;
        foreach (GameObject md in Modes)
        {
            md.SetActive(false);
        }
        // mod must be a valid index into Modes, or this throws.
        Modes[mode].SetActive(true);

    }
   


}
