// "_Mountain Game 1", the ridden race: a terrain whose textures change along the way, ringed by
// rocks, the bike, eight levels on one lane (finish, a Stone beside the line, one pickup of each
// power-up), two AI riders, the race panels, the level clock and the 3-2-1 start.
using System.Collections.Generic;
using CycleController;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using static ExampleHost.Kit;

namespace ExampleHost
{
    public static partial class Scenes
    {
        /// <summary>
        /// Texture layer by distance north, in 5 m cells: 0 (dirt) before z 20, 1 (grass) to z 40,
        /// 2 (mud, where skids mark) to z 50, then dirt again. Rocks tagged "Stone" ring the course
        /// 80 m inside the terrain's edges: a bike that leaves the course crashes on them and, as
        /// its motor runs on through the 3 s of the crash, still stands on the terrain.
        /// </summary>
        static void Ground()
        {
            Terrain terrain = Obj<Terrain>("Terrain");
            terrain.transform.position = new Vector3(-110, 0, -90);
            terrain.terrainData.size = new Vector3(220, 20, 250);
            float[,,] map = new float[50, 44, 3];
            for (int z = 0; z < 50; z++)
            {
                float north = z * 5 - 90;
                int layer = north >= 20 && north < 40 ? 1 : north >= 40 && north < 50 ? 2 : 0;
                for (int x = 0; x < 44; x++)
                {
                    map[z, x, layer] = 1f;
                }
            }
            terrain.terrainData.SetAlphamaps(0, 0, map);
            Collider ground = terrain.gameObject.AddComponent<TerrainCollider>();
            ground.size = new Vector3(220, 1, 250);
            ground.center = new Vector3(110, -0.5f, 125);
            GameObject rocks = Obj("Rocks");
            Rock(rocks, new Vector3(-30, 0.5f, 35), new Vector3(2, 2, 92));
            Rock(rocks, new Vector3(30, 0.5f, 35), new Vector3(2, 2, 92));
            Rock(rocks, new Vector3(0, 0.5f, -10), new Vector3(62, 2, 2));
            Rock(rocks, new Vector3(0, 0.5f, 80), new Vector3(62, 2, 2));
        }

        static void Rock(GameObject rocks, Vector3 position, Vector3 size)
        {
            GameObject rock = Obj("Rock", rocks, position);
            rock.tag = "Stone";
            Box(rock, size, false);
        }

        static void RiddenRace()
        {
            Ground();
            SoundManager sound = Sound();
            GameObject loading = LoadingScreen();
            GameObject canvas = Obj("Canvas");

            Skidmarks skidmarks = Obj<Skidmarks>("Skidmarks");

            GameObject bike = Obj("Player");
            bike.tag = "Player";
            bike.transform.position = new Vector3(0, 0.5f, 0);
            bike.AddComponent<Rigidbody>().mass = 100;
            Box(bike, new Vector3(0.6f, 1, 1.6f), false);
            bike.AddComponent<AudioSource>();
            Animator animator = bike.AddComponent<Animator>();
            List<WheelInfo> wheels = new List<WheelInfo> { new WheelInfo() };
            wheels[0].frontWheelCollider = Wheel("FrontWheel", bike, 0.6f, skidmarks);
            wheels[0].backWheelCollider = Wheel("BackWheel", bike, -0.6f, skidmarks);
            wheels[0].frontWheelTransforms = Obj("FrontWheelMesh", bike).transform;
            wheels[0].backWheelTransforms = Obj("BackWheelMesh", bike).transform;

            GameObject controls = Obj("Controls", canvas);
            CycleController.CycleController.MobileUI ui = new CycleController.CycleController.MobileUI();
            ui._raceButton = Pedal("RaceButton", controls);
            ui._brakeButton = Pedal("BrakeButton", controls);
            ui._leftTrun = Pedal("LeftTurn", controls);
            ui._rightTrun = Pedal("RightTurn", controls);
            ui._boosting = Pedal("Boosting", controls);
            ui._raceBtnTilt = Pedal("RaceButtonTilt", controls, false);
            ui._breakBtnTilt = Pedal("BrakeButtonTilt", controls, false);

            GameObject gauge = Obj("FillerContainer", canvas);
            gauge.transform.localScale = Vector3.zero;
            CycleController.CycleController cycle = bike.AddComponent<CycleController.CycleController>();
            cycle.isMobile = true;
            cycle._MobileUI = ui;
            cycle.FillerContainer = gauge;
            cycle.imgFiller = Obj<Image>("Filler", gauge);
            cycle.iconPowerup = Obj<Image>("PowerUpIcon", gauge);
            cycle.needel = Obj<Image>("Needle", canvas);
            cycle.imgBoost = new Sprite { name = "boost" };
            cycle.imgBreak = new Sprite { name = "brake" };
            cycle.imgPro = new Sprite { name = "protect" };
            Set(cycle, "wheels", wheels);
            Set(cycle, "_cycleSetting", new Setting { MaxSpeed = 40, PadelPower = 300, RPM = 300, brake = 100, maxSpeedSteerAngel = 2, minSpeedSteerAngel = 10, MaxSpeedforMaxSteer = 20, rotationSpeed = 5 });
            Set(cycle, "COM", Obj("COM", bike).transform);
            Set(cycle, "_Animator", animator);
            Set(cycle, "powerUps", new[] { Obj("BoostPowerUp", canvas, false), Obj("ProtectPowerUp", canvas, false), Obj("BrakePowerUp", canvas, false) });

            GameObject bikeCamera = Obj("BikeCamera", bike);
            bikeCamera.tag = "MainCamera";
            bikeCamera.transform.localPosition = new Vector3(0, 3, -6);
            bikeCamera.AddComponent<Camera>();
            GameObject vrBikeCamera = Obj("VRCamera", bike, false);
            vrBikeCamera.tag = "MainCamera";
            vrBikeCamera.AddComponent<Camera>();
            PlayerController player = bike.AddComponent<PlayerController>();
            player._PlayerAnimator = animator;
            player.NormalCamera = bikeCamera;
            player.vrCamera = vrBikeCamera;
            Set(player, "cc", cycle);

            // The menu's eight levels, each with its pickups, a Stone beside the line and the
            // finish. Only one level is on at a time, so all share one lane north from x 0 and the
            // riders' one target beyond the finish.
            LevelManager levels = Obj<LevelManager>("LevelManager");
            levels.Bike = bike;
            levels.useAICycle = true;
            levels.StartPosition = new Transform[8];
            levels.target = new GameObject[8];
            levels.positionHolder = new PositionHolder[8];
            GameObject spots = Obj("Spots", null, false);
            GameObject aim = Obj("Target", spots, new Vector3(0, 0, 70));
            GameObject[] riders = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                riders[i] = Obj("AI" + (i + 1), null, false);
                riders[i].AddComponent<CycleAI>();
                riders[i].AddComponent<NavMeshObstacle>();
                riders[i].GetComponent<NavMeshAgent>().speed = 3f;
            }
            for (int n = 1; n <= 8; n++)
            {
                GameObject level = Obj("Level" + n, levels.gameObject, false);
                GameObject finish = Obj("Finish", level, new Vector3(0, 0.5f, 60));
                finish.tag = "Finish";
                Box(finish, new Vector3(8, 2, 1), true);
                GameObject stone = Obj("Stone", level, new Vector3(3, 0.5f, 30));
                stone.tag = "Stone";
                Box(stone, Vector3.one, false);
                Pickup("Boost", level, new Vector3(0, 0.5f, 6), CycleEnums.boost);
                Pickup("Protect", level, new Vector3(0, 0.5f, 12), CycleEnums.protect);
                Pickup("Brake", level, new Vector3(0, 0.5f, 18), CycleEnums.brake);
                levels.StartPosition[n - 1] = Obj("Start" + n, spots, new Vector3(0, 0.5f, 0)).transform;
                levels.target[n - 1] = aim;
                levels.positionHolder[n - 1] = new PositionHolder
                {
                    levelPosition = new[] { Obj("AIStart" + n + "a", spots, new Vector3(-2, 0, -2)), Obj("AIStart" + n + "b", spots, new Vector3(2, 0, -2)) },
                };
            }
            levels.AIObj = riders;
            riders[0].GetComponent<CycleAI>()._Target = aim;
            riders[1].GetComponent<CycleAI>()._Target = aim;

            Knockout_Cycle knockout = bike.AddComponent<Knockout_Cycle>();
            knockout.Dalmatian = riders[0];
            knockout.dog1 = riders[1];
            knockout.P_One = Obj("BoostPrompt", canvas, false);
            knockout.P_two = Obj("BoostPrompt2", canvas, false);
            knockout.P_three = Obj("BoostPrompt3", canvas, false);

            Timmer timmer = Obj<Timmer>("Timer");
            timmer.gameObject.AddComponent<AudioSource>();
            timmer.txtTime = timmer.gameObject.AddComponent<TextMesh>();
            timmer.timeInSec = new float[] { 90, 90, 100, 110, 120, 130, 140, 150, 160 };
            Image raceHint = Obj<Image>("RaceHint", controls);
            foreach (GameObject pedal in new[] { ui._raceButton, ui._raceBtnTilt })
            {
                pedal.GetComponent<CycleMobileUI>().time = timmer;
                pedal.GetComponent<CycleMobileUI>().Hint = raceHint;
            }

            LevelStarter starter = Obj<LevelStarter>("StartCount", canvas);
            starter._Counters = new[] { Label("Count", starter.gameObject) };
            starter.timer = 3;
            starter.go = bike;

            UIController uiController = Obj<UIController>("UIController");
            uiController.gameObject.AddComponent<AudioSource>();
            uiController.time = timmer;
            uiController.ls = starter;
            uiController.Loading = loading;
            uiController.ad = loading.GetComponent<Loading>().ad;
            uiController.forHide = new[] { controls, gauge };
            uiController.hideForVr = new[] { controls };
            uiController.timeUp = Obj<Image>("TimeUp", canvas);
            uiController.timeUp.enabled = false;
            uiController.levelNumber = Label("LevelNumber", canvas);
            uiController.pausePnl = Obj("PausePanel", canvas, false);
            uiController.levelNumber_pause = Label("PauseLevel", uiController.pausePnl);
            uiController.time_pause = Label("PauseTime", uiController.pausePnl);
            uiController.GameOverPnl = Obj("GameOverPanel", canvas, false);
            uiController.LevelCompetePnl = Obj("LevelCompletePanel", canvas, false);
            uiController.GameCompete = Obj("GameCompletePanel", canvas, false);
            uiController.vrLvlComplete = Obj("VRLevelComplete", canvas, false);
            uiController.vrGameOver = Obj("VRGameOver", canvas, false);
            uiController.vrCam = Obj("VRMenuCamera", null, false);
            uiController.vrBikeCam = vrBikeCamera;
            levels.hideForVR = new[] { controls };

            GameRestater restarter = Obj<GameRestater>("RestartCount", uiController.vrGameOver);
            restarter._Counters = new[] { Label("RestartIn", restarter.gameObject) };
            restarter.timer = 3;

            uiController._ScreenCapture = Capture("PauseCapture", uiController.pausePnl, ScreenCapture.ScreenShotType.GamePause);
            Capture("GameOverCapture", uiController.GameOverPnl, ScreenCapture.ScreenShotType.GameOver);

            // The small helpers of this race.
            HintCountdown hints = Obj<HintCountdown>("Hints", canvas);
            hints.hints = new[] { Label("SteerHint", hints.gameObject, "Tap the arrows to steer"), Label("PedalHint", hints.gameObject, "Hold the pedal to ride") };
            hints.count = 3;
            Obj<DestroyCoin>("coin", null).transform.position = new Vector3(0, 0.5f, 3);
            PanelFadeOut fade = Obj<PanelFadeOut>("FadeIn", canvas);
            fade.fade = Obj("FadePanel", canvas, false);
            Obj<GraphicIgnoreRaycast>("Vignette", canvas).gameObject.AddComponent<Image>();
            OnEnableScriptOnObject shade = Obj<OnEnableScriptOnObject>("PauseShade", uiController.pausePnl);
            shade.ThisObj = Obj("PauseDim", canvas, false);
            Obj<MeshRenderer>("River", null).gameObject.AddComponent<scrollUv>();
            PlaceTargetWithMouse target = Obj<PlaceTargetWithMouse>("ClickTarget", null);
            target.setTargetOn = riders[0];
        }

        static WheelCollider Wheel(string name, GameObject bike, float z, Skidmarks skidmarks)
        {
            GameObject go = Obj(name, bike);
            go.transform.localPosition = new Vector3(0, -0.15f, z);
            WheelCollider wheel = go.AddComponent<WheelCollider>();
            wheel.radius = 0.35f;
            go.AddComponent<WheelSkidmarks>().skidCaller = skidmarks.gameObject;
            return wheel;
        }

        static GameObject Pedal(string name, GameObject parent, bool active = true)
        {
            GameObject go = Obj(name, parent, active);
            go.AddComponent<Image>();
            go.AddComponent<CycleMobileUI>();
            return go;
        }

        static void Pickup(string name, GameObject level, Vector3 position, CycleEnums powerUp)
        {
            GameObject go = Obj(name, level, position);
            Box(go, new Vector3(4, 2, 1), true);
            go.AddComponent<PowerUpPickup>().powerUp = powerUp;
        }

        static ScreenCapture Capture(string name, GameObject panel, ScreenCapture.ScreenShotType type)
        {
            GameObject go = Obj(name, panel);
            go.AddComponent<Camera>();
            ScreenCapture capture = go.AddComponent<ScreenCapture>();
            capture.Type = type;
            capture.takeScreenShot = 1;
            capture.img = Obj<RawImage>(name + "Image", panel);
            return capture;
        }
    }
}
