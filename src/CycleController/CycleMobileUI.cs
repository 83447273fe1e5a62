/*
 * Turns a held UI button into a 0 to 1 input that ramps up while pressed and back down when
 * released; CycleController reads it on each physics step.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CycleController
{
    public class CycleMobileUI : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [HideInInspector]
        public bool isPressed;

        [HideInInspector]
        public float input;

        public float Sensitivity = 5.0f;
        public Timmer time;
        public Image Hint;
        public void OnPointerDown(PointerEventData eventData)
        {
            isPressed = true;
            // The first press clears the attached timer's isTimeUp and drops the reference, so
            // later presses leave it alone; the hint is hidden on press.
            if (time)
            {
                time.isTimeUp = false;
                time = null;
            }
            if(Hint)
            {
                Hint.enabled = false;
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            isPressed = false;
        }

        private void Update()
        {

            if (isPressed)
            {
                // Ramps at Sensitivity per second and is clamped below: at 5, a full press or
                // release takes 0.2 s.
                input += Time.deltaTime * Sensitivity;
            }
            else
            {
                input -= Time.deltaTime * Sensitivity;
            }

            if (input > 1)
            {
                input = 1;
            }

            if (input < 0)
            {
                input = 0;
            }
        }
    }
}
