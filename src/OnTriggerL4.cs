/*
 * Reports in isTrigger whether some collider is currently inside this object's trigger volume.
 */
using UnityEngine;
using System.Collections;

public class OnTriggerL4 : MonoBehaviour {

   
    bool isHit;
    public bool isTrigger;
  
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
    
    }

    void OnTriggerStay(Collider col)
    {
       
       isTrigger = true;
    }

    void OnTriggerExit(Collider col)
    {
       
        // Any single exit clears the flag, and a collider still inside sets it again on its next
        // stay callback.
        isTrigger = false;
    }


    IEnumerator waitForWash()
    {
        yield return new WaitForSeconds(8.0f);
      
    }

}
