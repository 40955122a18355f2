/*
 * Acts as a one-time delivery point: when the Player enters its trigger, it hides itself, turns
 * off its map marker, moves the player to its first child and marks the level as won in
 * GlobalGameHandler.
 */
using UnityEngine;
public class PizzaReceiver : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            GetComponent<MeshRenderer>().enabled  = false;		
            // Disabling the collider stops this trigger from firing again.
            GetComponent<SphereCollider>().enabled = false;
            col.gameObject.transform.position = transform.GetChild(0).position;
            GetComponent<MapMarker>().enabled = false;
            GlobalGameHandler.LevelSuccessFlag = true;
             Debug.Log("Bike Detect");

         
        }
    }

}
