/*
 * Scrolls a texture offset on mat each frame, using the renderer's material when none is assigned.
 */
using UnityEngine;

public class scrollUv : MonoBehaviour {
    public Material mat;
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f );
    public string textureName = "_MainTex";

    Vector2 uvOffset = Vector2.zero;

    void Start()
    {
        if (mat == null)
            mat = GetComponent<Renderer>().material;
    }
    void LateUpdate()
    {
        // With rate (1, 0) at 60 fps the offset grows about 0.0167 per frame, one full repeat per
        // second.
        uvOffset += (uvAnimationRate * Time.deltaTime);
        mat.SetTextureOffset(textureName, uvOffset);
    }

}
