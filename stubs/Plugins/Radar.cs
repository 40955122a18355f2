// Stand-in for the minimap asset (MapMarker, RadarSystem): not the asset, no drawing.
using UnityEngine;

public class MapMarker : MonoBehaviour { }

public class RadarSystem : MonoBehaviour
{
    public GameObject Player;
}
