/*
 * Tests small helper behaviours in a ridden race and the menu: blinking hint texts, the pause dim
 * panel, a vignette that lets touches through, a scrolling river texture, a turning menu figure
 * and click-placed targets. RiddenRace prepares the race scene. Each test then advances time with
 * Run or sends commands with Do and checks the resulting state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;

namespace Game.Tests
{
    /// <summary>Stands in the scene as the object told about a placed target.</summary>
    public class TargetProbe : MonoBehaviour
    {
        public Transform target;

        /// <summary>
        /// Nothing here calls it; the last test expects it to be given the moved target transform.
        /// </summary>
        void SetTarget(Transform t)
        {
            target = t;
        }
    }

    public class HelperTests : GameTest
    {
        static void RiddenRace()
        {
            // Set before Load so the scene's first frame reads them, since the base class starts
            // each test with no PlayerPrefs.
            PlayerPrefs.SetInt("cLevel", 1);
            PlayerPrefs.SetInt("tilt", 1);
            Load("_Mountain Game 1");
        }

        [Fact]
        public void HintsBlinkCountTimesThenHide()
        {
            RiddenRace();
            Text hint = Get<Text>("SteerHint");
            Assert.True(hint.enabled);
            // SteerHint shows at 0 s, hides at 0.5 s, shows again at 1 s and is hidden from 3 s
            // on; PedalHint is hidden by 4 s.
            Run(0.5f);
            Assert.False(hint.enabled);
            Run(0.5f);
            Assert.True(hint.enabled);
            Run(2f);
            Assert.False(hint.enabled);
            Run(1f);
            Assert.False(Get<Text>("PedalHint").enabled);
        }

        [Fact]
        public void PanelsFadeMirrorAndLetTouchesThrough()
        {
            RiddenRace();
            Assert.True(Active("FadePanel"));
            Do("call UIController pauseBtn");
            Assert.True(Active("PauseDim"));
            Do("call UIController resumeBtn");
            Assert.False(Active("PauseDim"));
            Assert.False(Get<GraphicIgnoreRaycast>("Vignette").IsRaycastLocationValid(Vector2.zero, null));
        }

        [Fact]
        public void TextureScrollsCoinGoesAndFigureTurns()
        {
            RiddenRace();
            Run(1f);
            // An offset of about 1 after one second, compared to one decimal place.
            Assert.Equal(1f, Get<Renderer>("River").material.GetTextureOffset("_MainTex").x, 1);
            Assert.Null(GameObject.Find("coin"));

            Load("Menu");
            Transform figure = Find("Rider").transform;
            // The figure starts at (270, 90, 0), reaches zero after 6 s and is back 3 s later.
            Assert.Equal(new Vector3(270, 90, 0), figure.localEulerAngles);
            Run(6f);
            Assert.Equal(Vector3.zero, figure.localEulerAngles);
            Run(3f);
            Assert.Equal(new Vector3(270, 90, 0), figure.localEulerAngles);
        }

        [Fact]
        public void ClickMovesTheTargetAboveTheHitPointOrLeavesIt()
        {
            RiddenRace();
            TargetProbe probe = Find("AI1").AddComponent<TargetProbe>();
            Get<PlaceTargetWithMouse>("ClickTarget").setTargetOn = probe.gameObject;
            Transform target = Find("ClickTarget").transform;

            // A tap at the top middle of the screen is expected to move nothing and tell the probe
            // nothing.
            Input.mousePosition = new Vector3(640, 720, 0);
            Do("tap");
            Assert.Equal(Vector3.zero, target.position);
            Assert.Null(probe.target);

            Input.mousePosition = new Vector3(1280, 0, 0);
            Do("tap");
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Solves origin.y + t * direction.y = 0 for t, the ray's crossing of the y = 0 plane;
            // the target should end 1.5 units above that point.
            float distance = -ray.origin.y / ray.direction.y;
            Vector3 hit = ray.origin + ray.direction * distance;
            Assert.Equal(hit + Vector3.up * 1.5f, target.position);
            Assert.Same(target, probe.target);
        }
    }
}
