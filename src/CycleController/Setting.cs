/*
 * Tuning values for CycleController, shown in the inspector as sliders within the given ranges.
 */
using UnityEngine;

namespace CycleController
{
    [System.Serializable]
    public class Setting
    {
        /// <summary>
        /// Compared with the rear-wheel speed in km/h in Drive, and used to divide body speed for
        /// the steering ratio.
        /// </summary>
        [SerializeField, Range(0, 2000)]
        public float MaxSpeed;


        [SerializeField, Range(0, 2000)]
        public int PadelPower;

        [SerializeField, Range(0, 1000)]
        public int RPM;

        /// <summary>
        /// Doubled into brake torque on every wheel.
        /// </summary>
        [SerializeField, Range(0, 200)]
        public int brake;

        [SerializeField, Range(0, 90)]
        public int maxSpeedSteerAngel;

        [SerializeField, Range(0, 90)]
        public int  minSpeedSteerAngel;

        [SerializeField, Range(0, 100)]

        public int MaxSpeedforMaxSteer;

        [SerializeField, Range(0, 50)]
        public float rotationSpeed;
    }

 
}
