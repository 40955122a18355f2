// Stand-in for the EVP vehicle camera asset: not the asset, only the follow settings the game scripts set.
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public Transform targetFixedPosition;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

        public class SmoothFollowSettings
        {
            public float distance;
            public float height;
            public float viewHeightRatio;
            public float rotationDamping;
            public bool followVelocity;
        }
    }
}
