/*
 * Points the vehicle camera at one entry of Targets: each of the three parameterless methods picks
 * index 0, 1 or 2, and the chosen target's name is logged.
 */
using UnityEngine;

public class CameraTargetChanger : MonoBehaviour
{
    public Transform[] Targets;

    void ChangeTarget0()
    {
        ChangeTarget(0);
    }

    void ChangeTarget1()
    {
        ChangeTarget(1);
    }

    void ChangeTarget2()
    {
        ChangeTarget(2);
    }

    /// <summary>
    /// An index past the end of Targets throws before the camera's target is assigned.
    /// </summary>
    void ChangeTarget(int i)
    {
        GetComponent<EVP.VehicleCameraController>().target = Targets[i];
        Debug.Log("Camera target " + Targets[i].name);
    }
}
