/*
 * Spins each tyre in Tyres every frame at speed degrees per second.
 */
using UnityEngine;

public class TyerRotation : MonoBehaviour
{
    public Transform[] Tyres;
    public float speed = 360;

    void Update()
    {
        foreach (Transform tyre in Tyres)
        {
            // Scaled by frame time: at speed 360 and a 0.1 s frame each tyre turns 36 degrees.
            tyre.Rotate(speed * Time.deltaTime, 0, 0);
        }
    }
}
