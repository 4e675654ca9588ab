// Stands in for the camera controller of the EVP vehicle-physics package, which no registry serves:
// it keeps only what AddJoint sets, and does the one thing such a controller does, following its target.
using System;
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

        public class SmoothFollowSettings
        {
            public float distance = 10.0f;
            public float height = 5.0f;
        }

        // Places the camera distance behind the target, along its heading, and height above it, looking at it.
        void LateUpdate()
        {
            double heading = target.rotation.eulerAngles.y * Math.PI / 180;
            Vector3 at = target.position;
            transform.position = new Vector3(at.x - (float)Math.Sin(heading) * smoothFollowSettings.distance,
                at.y + smoothFollowSettings.height, at.z - (float)Math.Cos(heading) * smoothFollowSettings.distance);
            transform.LookAt(at);
        }
    }
}
