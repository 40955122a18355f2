// Stand-in for the EasyJoystick on-screen joystick asset: not the asset, only the settings the game scripts set.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public Transform XAxisTransform;
    public Transform YAxisTransform;
    public bool enableXaxis = true;
    public float xAxisGravity;
    public float yAxisGravity;
    public Vector2 speed;
}
