using UnityEngine;

public class BuutonFunctionHandler : MonoBehaviour
{
    public static bool playerLeaveCar;
    // The car the player sits in, or null.
    public static GameObject CarObject;
}
