/*
 * When takeScreenShot is 1, captures the rendered frame into a texture shown in a RawImage; after
 * a game-over capture the object hides itself one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScreenCapture : MonoBehaviour {
    public enum ScreenShotType
    {
        GameOver,
        GamePause
    }
    public Texture2D Pic;
    public Texture2D border;

    bool isCapture;

    public RawImage img;

    public int takeScreenShot;
    public ScreenShotType Type;

	// Use this for initialization
	void Start () {
        isCapture = false;
        Pic = new Texture2D(1280, 700);
    }

    public IEnumerator WaitForHide()
    {
        yield return new WaitForSeconds(1);

        gameObject.SetActive(false);
      
    }

    void OnPostRender()
    {
        if (takeScreenShot == 1)
        {
            // Reads the 1280 by 700 area from the bottom-left of the render target into Pic, which
            // Start created at that size.
            Pic.ReadPixels(new Rect(0, 0, 1280, 700), 0, 0);
            Pic.Apply();
            isCapture = true;
            img.texture = Pic;
            // 2 marks the capture as done, so later frames skip it; a pause capture resets to 0
            // instead, so another can be requested.
            takeScreenShot = 2;

            if (Type == ScreenShotType.GamePause)
            {
                takeScreenShot = 0;
                return;
            }

            StartCoroutine(WaitForHide());
        }
    }

    public void setPosition(Vector3 pos)
    {
        transform.LookAt(pos);
    }
}
