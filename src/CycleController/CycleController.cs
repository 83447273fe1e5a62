/*
 * Drives a wheel-collider bicycle from keyboard, touch buttons, device tilt or a fixed VR
 * throttle, and runs its rider animation, sounds and power-up gauge. FixedUpdate picks a throttle
 * and calls Drive and Brake, which share currentSpeed computed from the rear wheel. It then scales
 * a speed-dependent steering angle into Steer and resets roll in BalancingCycle. Power-ups arrive
 * through the static CycleEvents.CycleToDO event, subscribed in Start and removed in OnDestroy;
 * each one starts PowerUpsTime, which times the effect while Update fills the gauge. Once the
 * animator's crash flag is set, FixedUpdate stops all control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
namespace CycleController
{
    public class CycleController : MonoBehaviour
    {
        [Serializable]
        public class MobileUI
        {
            public GameObject _brakeButton;
            public GameObject _raceButton;
            public GameObject _leftTrun;
            public GameObject _rightTrun;
            public GameObject _boosting;
            public GameObject _raceBtnTilt;
            public GameObject _breakBtnTilt;
        }

        [SerializeField]
        private List<WheelInfo> wheels;

        [SerializeField]
        private Setting _cycleSetting;

        float paddelSpeed = 0;
        Rigidbody _rigidbody;
        bool isHit;
        /// <summary>
        /// Keyboard throttle. Start fixes it at 0.1 when not on mobile, and FixedUpdate reads it
        /// only in that case.
        /// </summary>
        public float input;


        [Header("press if you plan for ios build just one check one True plz")]
        public bool isMobile = false;
       

        [SerializeField]
        Transform COM;
        bool boost;
        //for speedometer
        [SerializeField]
        Animator _Animator;
        [SerializeField]
        GameObject[] powerUps;
        [SerializeField]
        bool isTilt = false;


        public Image imgFiller;

        public Image iconPowerup;
        public Image needel;
        public Sprite imgBoost;
        public Sprite imgBreak;
        public Sprite imgPro;

        /// <summary>
        /// Needle angle in degrees set by speedometer, from 0 at rest up to 180 at MaxSpeed.
        /// </summary>
        float rot = 0.0f;


        /// <summary>
        /// Rear-wheel speed in km/h, rewritten by every Brake and Drive call.
        /// </summary>
        float currentSpeed;


        #region Mobile Refrence
        //Ui Mobile 
        [Space, Header("Hold For Mobile File")]


        //Mobile converte
        public MobileUI _MobileUI;

        CycleMobileUI racePaddel;
        CycleMobileUI brakePaddel;
        CycleMobileUI boostPaddel;
        CycleMobileUI leftTrunPaddel;
        CycleMobileUI rightTrunPaddel;
        CycleMobileUI racePaddelTilt;
        CycleMobileUI breakPaddelTilt;


        int brakeValue=0;

        AudioSource _audioSource;

        [SerializeField]
        AudioClip soundCrash;

        /// <summary>
        /// Gauge fill per second. PowerUpsTime sets it to 1/time, so the filler goes from 0 to 1
        /// over the power-up's duration: a 2 s power-up fills at 0.5 per second.
        /// </summary>
        float fillspeed;
        bool isPowerUp = false;
        // Power-ups started, in all and of each kind (0 boost, 1 protect, 2 brake).
        int powerUpCount;
        int[] powerUpCounts = new int[3];

        public GameObject FillerContainer;
        bool isVR = false;
        #endregion VRReference

        private void Start()
        {

            // Mode 1 means VR, where FixedUpdate forces full throttle.
            isVR= PlayerData.Instance.getProperty(PlayerEnum.Mode)==1;

            // A missing tilt pref reads 0, so tilt controls are the default.
            if (PlayerPrefs.GetInt("tilt")==0)
            {
                isTilt = true;
            }
            if (!isMobile)
            {
                input = 0.1f;
            }

            rot = 0;

            _audioSource = GetComponent<AudioSource>();


            paddelSpeed = 0;
            _rigidbody = GetComponent<Rigidbody>();
            // COM is moved onto the lowered centre of mass as a marker.
            _rigidbody.centerOfMass = new Vector3(0, -0.2f, 0);
            COM.localPosition = _rigidbody.centerOfMass;
            _Animator.SetBool("onIdle", true);


            //Mobile script assument 
            racePaddel = _MobileUI._raceButton.GetComponent<CycleMobileUI>();
            brakePaddel = _MobileUI._brakeButton.GetComponent<CycleMobileUI>();
            boostPaddel = _MobileUI._boosting.GetComponent<CycleMobileUI>();


            leftTrunPaddel = _MobileUI._leftTrun.GetComponent<CycleMobileUI>();
            rightTrunPaddel = _MobileUI._rightTrun.GetComponent<CycleMobileUI>();

            racePaddelTilt = _MobileUI._raceBtnTilt.GetComponent<CycleMobileUI>();
            breakPaddelTilt = _MobileUI._breakBtnTilt.GetComponent<CycleMobileUI>();

            if (isTilt)
            {
                racePaddelTilt.gameObject.SetActive(true);
                breakPaddelTilt.gameObject.SetActive(true);
                leftTrunPaddel.gameObject.SetActive(false);
                rightTrunPaddel.gameObject.SetActive(false);

                racePaddel.gameObject.SetActive(false);
                brakePaddel.gameObject.SetActive(false);

                // From here on, racePaddel and brakePaddel point at the tilt buttons, so
                // FixedUpdate and Brake read throttle and brake from those.
                racePaddel = _MobileUI._raceBtnTilt.GetComponent<CycleMobileUI>();
                brakePaddel = _MobileUI._breakBtnTilt.GetComponent<CycleMobileUI>();

            }

            // Holds the cycle with the configured brake torque until throttle is given.
            Brake(_cycleSetting.brake);
            CycleEvents.CycleToDO += CycleEvents_CycleToDO;
        }

        /// <summary>
        /// Subscribed to CycleEvents.CycleToDO in Start; the behaviour argument is ignored.
        /// </summary>
        private void CycleEvents_CycleToDO(CycleEnums cycleEnums, MonoBehaviour behaviour)
        {
            switch (cycleEnums)
            {
                case CycleEnums.protect:
                    protect(cycleEnums);
                    break;

                case CycleEnums.brake:
                    brake(cycleEnums);
                    break;

                case CycleEnums.boost:
                    boosts(cycleEnums);
                    break;
                default:
                    break;
            }
        }

        private void Update()
        {
          
            if (!isPowerUp)
                return;
            if (imgFiller.fillAmount < 1)
            {
                imgFiller.fillAmount += fillspeed * Time.deltaTime;
            }
        }

        private void FixedUpdate()
        {
            if (_Animator.GetBool("crash"))
                return;
            // On mobile the throttle is the race button's ramped 0 to 1 value; VR overrides both
            // sources with full throttle.
            float input = isMobile ? racePaddel.input : this.input; //for keyboard
            if(isVR)
            {
                input = 1;
            }

            if ( boost )
            {
                // While boosted, the speedometer animation is pinned at 1, and below 10 m/s an
                // extra forward acceleration is added before full drive.
                _Animator.SetFloat("Speed", 1f);
                if (_rigidbody.velocity.magnitude < 10)
                {
                    _rigidbody.AddRelativeForce(new Vector3(0, 0, 1f), ForceMode.Acceleration);
                }
                Drive(1);
                Brake(0);
            }
            if (input > 0)
            {
                _Animator.SetBool("onIdle", false);
                // Brake mutes the whole listener when the wheel stops, so giving throttle turns it
                // back on here.
                if (AudioListener.volume == 0)
                {
                    AudioListener.volume = 1f;
                }

                _rigidbody.drag = 0;
                Drive(input);
                Brake(0);
            }
            else
            {
                Brake(_cycleSetting.brake);
            }
           
            //handle break
            float brakeInput = brakePaddel.input;
            if (brakeInput > 0)
            {
                Brake(_cycleSetting.brake);
                Drive(0);
            }

            // handle steering
            var ratio = _rigidbody.velocity.magnitude / _cycleSetting.MaxSpeed;
            var angle = Mathf.Lerp(_cycleSetting.minSpeedSteerAngel, _cycleSetting.maxSpeedSteerAngel, ratio  );

          
            if (isMobile)
            {
                if (isTilt)
                {
                    var inputIOS = Input.acceleration.x; //  for Ios

                    angle *= inputIOS;
                    Steer(angle);
                }
                else
                {
                    // Each turn button ramps from 0 to 1, so the difference runs from -1 (left) to
                    // 1 (right).
                    var MobileInput = rightTrunPaddel.input - leftTrunPaddel.input; // for Android

                    angle *= MobileInput;
                    Steer(angle);
                }
            }
            else
            {
                var hAngle = Input.GetAxis("Horizontal"); //for keyboard

                angle *= hAngle;
                Steer(angle);
            }

            BalancingCycle();
        }
        //for speedometer 
        void speedometer(float cs)
        {
            // The sign is dropped, so reversing moves the needle the same way as going forward.
            // Half of MaxSpeed gives 90 degrees, and the needle turns by -rot about z.
            float speed = cs / _cycleSetting.MaxSpeed;
            if (speed >= 0)
            {
                rot = Mathf.Lerp(0.0f, 180.0f, speed);
            }
            else
            {
                rot = Mathf.Lerp(0.0f, 180.0f, -speed);
            }

            needel.transform.eulerAngles = new Vector3(0, 0, -rot);
        }


        void Brake(float brake)
        {


            //audio settings
            currentSpeed = 2 * Mathf.PI * wheels[0].backWheelCollider.rpm * wheels[0].backWheelCollider.radius * 60 / 1000;

            // An exact stop switches the rider to idle and mutes all audio through
            // AudioListener.volume until throttle restores it.
            if (currentSpeed == 0)
            {
                _Animator.SetBool("RideLoop_Medium_01", false);
                _Animator.SetBool("onIdle", true);
                _audioSource.pitch = 0f;
                AudioListener.volume = 0f;

            }
            //use for mobile when we move backword
            if (wheels[0].backWheelCollider.brakeTorque < 0)
            {
                foreach (WheelInfo info in wheels)
                {

                    info.frontWheelCollider.brakeTorque = 100;
                    info.backWheelCollider.brakeTorque = 100;
                }
            }

            // Drag is set only when braking: 0.3 while the brake button is below full, then 0.5
            // whenever it is pressed at all. A half-pressed button at 0.5 therefore ends at 0.5
            // drag, and an untouched button at 0.3. Brake(0) leaves drag as it was.
            if (brakePaddel.input < 1 && brake != 0)
            {
                _rigidbody.drag = 0.3f;
            }


            if (brake != 0)
            {
                if (brakePaddel.input > 0)
                {
                    _rigidbody.drag = 0.5f;
                }
            }

            // Applies brake times 2 to every wheel, so Brake(0) releases all brakes.
            foreach (WheelInfo info in wheels)
            {
                info.backWheelCollider.brakeTorque = brake * 2;
                info.frontWheelCollider.brakeTorque = brake * 2;
            }
        }

        void Drive(float speed)
        {
            currentSpeed = 2 * Mathf.PI * wheels[0].backWheelCollider.radius * wheels[0].backWheelCollider.rpm * 60 / 1000;
            currentSpeed = Mathf.Round(currentSpeed);

            // Launch help: at full throttle below 10 km/h with the brake untouched, an extra
            // forward acceleration of 3 is added on each step.
            if (currentSpeed < 10 && speed == 1 && brakePaddel.input == 0)
            {
                _rigidbody.AddRelativeForce(new Vector3(0, 0, 3), ForceMode.Acceleration);
            }

            

            // At MaxSpeed, measured in km/h, the motor torque is cut and the brake is applied
            // instead.
            if (currentSpeed >= _cycleSetting.MaxSpeed)
            {
                speed = 0;
                Brake(_cycleSetting.brake);
            }

            foreach (WheelInfo info in wheels)
            {
                //only back wheels are motor Rear Drive
                info.backWheelCollider.motorTorque = _cycleSetting.PadelPower * speed;

                VisualsWheels(info.frontWheelCollider, info.frontWheelTransforms);
                VisualsWheels(info.backWheelCollider, info.backWheelTransforms);
            }
        }



        void VisualsWheels(WheelCollider _Collider, Transform wheels)
        {
            Vector3 Pos;
            Quaternion Rot;

            // GetWorldPose yields position and rotation, but only the rotation is applied to the
            // wheel mesh.
            _Collider.GetWorldPose(out Pos, out Rot);

            wheels.transform.rotation = Rot;
        }

        void Steer(float angle)
        {        
            _Animator.SetBool("RideLoop_Medium_01", true);
            _Animator.SetBool("leftTurn", false);
            _Animator.SetBool("rightTurn", false);
            // Turn animations switch on only past ±0.5 degrees, so small input keeps the straight
            // ride loop; the wheels get twice the angle.
            if (angle>0.5)
            {
                _Animator.SetBool("rightTurn", true);
            }

            if (angle < -0.5)
            {        
                _Animator.SetBool("leftTurn", true);
            }


            foreach (WheelInfo info in wheels)
            {   //only FrontWheels are steer Rear Drive
        
                info.frontWheelCollider.steerAngle = angle * 2;
            }
        }


        void BalancingCycle()
        {
            float x = transform.localEulerAngles.x;
            float y = transform.localEulerAngles.y;
            float z = transform.localEulerAngles.z;

            // localEulerAngles.z lies in 0..360, so zPos is always 0 and zNeg is min(z, 20).
            // Mathf.Clamp(z, zNeg, 0) then returns 0 for any z: z of 15 gives Clamp(15, 15, 0) =
            // 0, since 15 exceeds the max. The roll is thus reset on every step.
            float zNeg = Mathf.Clamp(z, 0, 20);
            float zPos = Mathf.Clamp(z, -20, 0);

            float zClamp = Mathf.Clamp(z, zNeg, zPos);

            transform.localEulerAngles = new Vector3(x, y, zClamp);
            // Assigning FreezeRotationZ replaces the whole constraints mask, so any other freeze
            // flags on the body are cleared.
            if (transform.localEulerAngles.z == 0)
            {
                _rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ;
            }
        }

        public void playCrashAnimation()
        {
            // FixedUpdate returns early while this flag is set, which ends all rider control.
            _Animator.SetBool("crash", true);

            _audioSource.pitch = 1f;
        }
        public void winAnimation()
        {
            _Animator.SetBool("Win", true);
            // Stops the body and silences the ride pitch for the win pose.
            _rigidbody.velocity = Vector3.zero;

            _audioSource.pitch = 0f;
        }

        public void setKinamaticTrue()
        {
            _rigidbody.isKinematic = true;
        }

        public void DisapointmentAnimation()
        {
            _Animator.SetBool("Dis", true);
        }

        public void DriveAnimation()
        {
            _Animator.SetBool("Drive", true);
        }

        public void SetBoost(bool isBoost)
        {
            boost = isBoost;
        }

        void boosts(CycleEnums cycleEnums)
        {
            SetBoost(true);
            iconPowerup.sprite = imgBoost;
            Debug.Log(StoreData._instance.getPowerupsValue(StoreData.Powerup.protect));
            // The duration in seconds comes from the stored boost value; index 0 is the boost icon
            // in powerUps.
            StartCoroutine(PowerUpsTime(StoreData._instance.getPowerupsValue(StoreData.Powerup.boost), 0, cycleEnums));
        }
        void brake(CycleEnums cycleEnums)
        {
                brakeValue = 1;
            iconPowerup.sprite = imgBreak;
            StartCoroutine(PowerUpsTime(StoreData._instance.getPowerupsValue(StoreData.Powerup.brake), 2, cycleEnums));
        }
        void protect(CycleEnums cycleEnums)
        {
                    
            // Protect has no physics effect here: it shows its icon, plays a sound and runs the
            // timer, and its revert case does nothing.
            iconPowerup.sprite = imgPro;
            SoundManager._instent.PlayPowerUpSound();
            StartCoroutine(PowerUpsTime(StoreData._instance.getPowerupsValue(StoreData.Powerup.protect), 1, cycleEnums));
        }

        /// <summary>
        /// Shows the power-up at powerUps[index] for time seconds (0 boost, 1 protect, 2 brake),
        /// then reverts its effect. A time of 0 makes fillspeed infinite. A newer power-up keeps
        /// the gauge past this one's end, and a newer one of the same kind keeps its effect too.
        /// </summary>
        IEnumerator PowerUpsTime(float time, int index, CycleEnums cycleEnums)
        {
            // The counter snapshots let the ending coroutine tell whether a newer power-up started
            // in the meantime. Boost at 0 s for 2 s and protect at 1 s for 2 s leave the gauge up
            // at 2 s while boost is still turned off; protect then hides the gauge at 3 s.
            int count = ++powerUpCount;
            int countOfKind = ++powerUpCounts[index];
            fillspeed = 1f / time;
            FillerContainer.transform.DOScale(1, 0.5f);

            isPowerUp = true;
            // Resets the gauge, so a newer power-up restarts the fill from empty.
            imgFiller.fillAmount = 0;
            powerUps[index].SetActive(true);
            yield return new WaitForSeconds(time);
            if (count == powerUpCount)
            {
                isPowerUp = false;
                FillerContainer.transform.DOScale(0, 0.5f);
            }
            if (countOfKind != powerUpCounts[index])
                yield break;

            powerUps[index].SetActive(false);



            switch (cycleEnums)
            {
                case CycleEnums.protect:
                    break;
                case CycleEnums.brake:
                    brakeValue = 0;
                    break;
                case CycleEnums.boost:
                    SetBoost(false);
                    break;
                default:
                    break;
            }
        }

        private void OnDestroy()
        {
            // The event is static, so without this a destroyed controller would still receive
            // power-ups.
            CycleEvents.CycleToDO -= CycleEvents_CycleToDO;
        }
    }
}
