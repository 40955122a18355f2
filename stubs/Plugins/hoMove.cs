// Stand-in for the hoMove waypoint mover asset: not the asset; it drives its object forward each frame.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public float speed = 5;

    void Update()
    {
        transform.position += transform.forward * speed * Time.deltaTime;
    }
}
