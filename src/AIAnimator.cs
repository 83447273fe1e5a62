/*
 * Moves this object along a spline each physics step: time scaled by speed, plus separate offsets,
 * is wrapped into 0..1 and picks position and rotation.
 */
using UnityEngine;
using SplineUtilities;

public class AIAnimator : MonoBehaviour {
    public Spline spline;
    public float offSet = 0f;
    public float rotationOffset = 0f;
    public float passedTime = 0f;
    public float speed = 1f;
    public WrapMode wrapMode = WrapMode.Clamp;


    void FixedUpdate()
    {
        passedTime += Time.deltaTime * speed;
        float animatorTime = SplineUtils.WrapValue(passedTime + offSet, 0f, 1f, wrapMode);


        transform.rotation = spline.GetOrientationOnSpline(SplineUtils.WrapValue(passedTime + rotationOffset, 0f, 1f, wrapMode));
        // Shifts left by half the spline's custom value there.
        transform.position = spline.GetPositionOnSpline(animatorTime) - transform.right * spline.GetCustomValueOnSpline(animatorTime) * 0.5f;
    }
}
