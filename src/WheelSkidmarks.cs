/*
 * Leaves skid marks from one wheel: each physics step, when sideways slip exceeds startSlipValue
 * on terrain texture 2 or on a collider tagged Skidmark, a mark is added at the contact point and
 * linked to the previous one.
 */
using UnityEngine;
public class WheelSkidmarks : MonoBehaviour
{
    public GameObject skidCaller;
	Skidmarks skidmarks;
    WheelCollider wheel_col;
	// The light weight car have high slip value so make it 0.6 and heavy one's 0.3  
	public float startSlipValue= 0.4f;
    private int lastSkidmark=-1;
	
	void Start ()
	{
		skidmarks = skidCaller.GetComponent<Skidmarks>();
        wheel_col = transform.gameObject.GetComponent<WheelCollider>();
	}

    void FixedUpdate()
    {
        WheelHit wheel_hit;
        wheel_col.GetGroundHit(out wheel_hit);

        Vector3 groundVelocity;
        if ((Mathf.Abs(wheel_hit.sidewaysSlip) > startSlipValue) && ((TerrainSurface.GetMainTexture(transform.position) == 2) || ((wheel_hit.collider.gameObject.tag == "Skidmark"))))
        {
            Vector3 skidPoint = wheel_hit.point;
            // Raising the point 0.02 units keeps the mark just above the surface it lies on.
            skidPoint.y += 0.02f;
            Rigidbody rbody = wheel_col.attachedRigidbody;
            if (rbody != null)
            {
                groundVelocity = rbody.GetPointVelocity(transform.position);
                groundVelocity = transform.InverseTransformDirection(groundVelocity);
            }
            else
            {
                groundVelocity = wheel_col.motorTorque * transform.forward * wheel_col.radius;
            }
            // The returned index is passed back on the next step, so consecutive marks join into
            // one trail.
            lastSkidmark = skidmarks.AddSkidMark(skidPoint, wheel_hit.normal, 1, lastSkidmark, gameObject);

        }
        else
        {
            // -1 breaks the trail, so the next slide starts a new one.
            lastSkidmark = -1;
        }


    }
}
