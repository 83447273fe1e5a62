/*
 * Pairs one front and one back WheelCollider with the meshes that copy their rotation;
 * CycleController steers the front, drives the back and reads speed from the first back wheel.
 */
using UnityEngine;


namespace CycleController
{
    [System.Serializable]
    public class WheelInfo
    {
        [SerializeField]
        public WheelCollider frontWheelCollider;
        [SerializeField]
        public WheelCollider backWheelCollider;
        [SerializeField]
        public Transform frontWheelTransforms;
        [SerializeField]
        public Transform backWheelTransforms;
    }

}
