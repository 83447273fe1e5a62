using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    /// <summary>
    /// Moves this object to the clicked point on any collider and can notify setTargetOn.
    /// </summary>
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;              // optional. Whatever object needs to know about where this target is.
        /// <summary>
        /// Distance along the hit normal, so the target sits above the surface rather than inside
        /// it.
        /// </summary>
        public float surfaceOffset = 1.5f;

        // Update is called once per frame
        private void Update()
        {
            // Make a ray from the mouse cursor on screen
            if(!Input.GetMouseButtonDown(0))
            {
                // Only a fresh left-button press moves the target; holding the button does nothing
                // further.
                return;
            }
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            // find out where that ray intersects the physics collider
            RaycastHit hit;
            if (!Physics.Raycast(ray, out hit))
            {
                // A click that hits no collider leaves the target where it was.
                return;
            }

            // Set the target's position to the place where the mouse cast hit the collider.
            transform.position = hit.point + hit.normal*surfaceOffset;

            // tell the object that this target has changed, in case it needs to do anything
            if(setTargetOn != null)
            {
                setTargetOn.SendMessage ("SetTarget", this.transform);
            }
        }

    }
}
