// Stand-in for the RCC car controller's cameras and car switcher: not the asset.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour { }

public class RCCCamManager : MonoBehaviour { }

public class RCCCarChange : MonoBehaviour
{
    // True while the player sits in a car.
    public static bool selectScreen;
    public GameObject controlledCar;

    // Hands control to the car the player sits in.
    public void CarContorlEnabled()
    {
        if (controlledCar != BuutonFunctionHandler.CarObject)
            Debug.Log("Car control: " + BuutonFunctionHandler.CarObject.name);
        controlledCar = BuutonFunctionHandler.CarObject;
    }
}
