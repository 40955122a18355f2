/*
 * At start, activates the first array's objects, then deactivates the second's.
 */
using UnityEngine;

public class ObjectController : MonoBehaviour {

    public GameObject[] objToActivate;
    public GameObject[] objToDeactivate;
	// Use this for initialization
	void Start ()
    {
        foreach (GameObject arrObj in objToActivate)
        {
            arrObj.SetActive(true);
        }
        // Runs second, so an object listed in both arrays ends up inactive.
        foreach (GameObject arrObj in objToDeactivate)
        {
            arrObj.SetActive(false);
        }

    }
}
