// "_Mountain Game", the tapped race: the rider pushed east (+x) along a lane, the count and GO,
// the meters, four AI riders on a spline, each level's checkpoints and end, the race clock, the
// end panels and their buttons, the lap line and the start gate.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static ExampleHost.Kit;

namespace ExampleHost
{
    public static partial class Scenes
    {
        /// <summary>
        /// East end of the lane. Each level's end trigger and the last spline node stand at x =
        /// 120, while the rider and every start point stand at x = 0.
        /// </summary>
        public const float TrackEnd = 120f;

        /// <summary>Where the n-th of count checkpoints of a level stands along the lane.</summary>
        public static float CheckpointX(int n, int count)
        {
            // Splits the lane into count + 1 equal parts, so the checkpoints fall strictly between
            // 0 and TrackEnd. The float TrackEnd keeps the division from being integer division.
            // For count 3 this gives 30, 60 and 90; for count 1 it gives 60.
            return TrackEnd * n / (count + 1);
        }

        /// <summary>
        /// Later blocks read locals made by earlier ones, so a block cannot move above the objects
        /// it uses. These shared locals include rider, mainCamera, canvas, cheers, introCamera,
        /// push and endPoint.
        /// </summary>
        static void TappedRace()
        {
            Terrain terrain = Obj<Terrain>("Terrain");
            // At (-20, 0, -20) with size 200 by 40, the ground spans x -20 to 180 and z -20 to 20.
            // That covers the lane from 0 to TrackEnd and the side offsets of the spline and the
            // checkpoints.
            terrain.transform.position = new Vector3(-20, 0, -20);
            terrain.terrainData.size = new Vector3(200, 20, 40);
            // Unity reads the array as [y, x, layer], so this writes a 4 by 20 alphamap with two
            // layers and every weight zero.
            terrain.terrainData.SetAlphamaps(0, 0, new float[4, 20, 2]);
            Sound();
            GameObject loading = LoadingScreen();
            GameObject canvas = Obj("Canvas");
            // A yaw of 90 degrees turns an object's forward (+z) to +x, the direction the lane
            // runs. The rider and every level start are given it.
            Quaternion east = Quaternion.Euler(0, 90, 0);

            GameObject rider = Obj("Player", null, new Vector3(0, 0.5f, 0));
            rider.tag = "Player";
            rider.transform.rotation = east;
            rider.AddComponent<Rigidbody>();
            Box(rider, Vector3.one, false);
            rider.AddComponent<hurdleCollisionCheck>();

            GameObject mainCamera = Obj("Main Camera", null, false);
            mainCamera.tag = "MainCamera";
            Camera main = mainCamera.AddComponent<Camera>();
            mainCamera.AddComponent<AudioSource>();
            Camera introCamera = Obj<Camera>("IntroCamera");
            Switch_Cam switcher = Obj<Switch_Cam>("CameraSwitch");
            switcher.Cams = Many("IntroShot", 3, switcher.gameObject, false);
            switcher.cameraMain = mainCamera;
            Cam_Pos camPos = Obj<Cam_Pos>("CameraDepth");
            camPos.gameObject.AddComponent<AudioSource>();
            camPos.Maincamera = main;
            camPos.Initialcamera = introCamera;

            GameObject crowd = Obj("Crowd");
            GameObject[] cheers = Many("Cheer", 2, crowd);
            foreach (GameObject cheer in cheers)
            {
                cheer.tag = "AudioCheer";
                cheer.AddComponent<AudioSource>();
            }

            GameObject bodies = Obj("bodies");
            bodies.tag = "bodies";
            PlayerAnimator pedalling = bodies.AddComponent<PlayerAnimator>();
            pedalling.buttonArray = Many("Bar", 11, Obj("Meter", canvas), false);
            pedalling.enabled = false;

            Spline track = Obj<Spline>("Track");
            for (int i = 0; i <= 4; i++)
            {
                // Five nodes stand at x 0, 30, 60, 90 and 120, offset to z = 3. Their custom
                // values alternate 0, 2, 0, 2, 0 along the track.
                Obj("Node" + i, track.gameObject, new Vector3(TrackEnd * i / 4, 0.5f, 3)).AddComponent<SplineNode>().customValue = i % 2 == 0 ? 0f : 2f;
            }
            PlayerAnimator1 shadow = Obj<PlayerAnimator1>("Cycle 1");
            shadow.spline = track;
            shadow.speed = 0.02f;
            shadow.buttonArray = Many("Step", 5, Obj("SpeedMeter", canvas), false);
            // There is one entry per AI rider, in loop order, and the fourth holds two bodies.
            // Each name is both the child object's name and the key handed to Kit.Set on knockout,
            // so renaming one here changes both.
            string[][] rivals = { new[] { "Dalmatian" }, new[] { "dog1" }, new[] { "Chart" }, new[] { "Dobermann", "Dobermann1" } };
            Knockout_Cycle knockout = rider.AddComponent<Knockout_Cycle>();
            for (int i = 0; i < 4; i++)
            {
                AIAnimator ai = Obj<AIAnimator>("Cycle " + (i + 3));
                ai.spline = track;
                // Speeds rise by 0.002 per rider: Cycle 3 to Cycle 6 get 0.010, 0.012, 0.014 and
                // 0.016. All of these are below the 0.02 given to Cycle 1.
                ai.speed = 0.01f + 0.002f * i;
                foreach (string rival in rivals[i])
                {
                    GameObject body = Obj(rival, ai.gameObject);
                    Kit.Set(knockout, rival, body);
                }
            }
            knockout.P_One = Obj("BoostPrompt", canvas, false);
            knockout.P_two = Obj("BoostPrompt2", canvas, false);
            knockout.P_three = Obj("BoostPrompt3", canvas, false);
            // This trigger stands 15 units into the lane, past the lap line at x 10.
            Obj("Boost", null, new Vector3(15, 0.5f, 0)).AddComponent<BoxCollider>().isTrigger = true;

            // The clock comes first, so the count's Start holds it after the clock's own Start.
            CountDown clock = Obj<CountDown>("Text_Level", canvas);
            clock.text = clock.gameObject.AddComponent<Text>();
            clock.timeLeft = 80;
            Start_timer count = Obj<Start_timer>("StartTimer");
            count.btntexture = Obj("TapButton", canvas);
            Obj<TouchButtonlogic>("SpeedButton", canvas);
            Obj<levelNumber>("LevelNumber", canvas).gameObject.AddComponent<Text>();
            BombDisposeTimer bomb = Obj<BombDisposeTimer>("BombTimer", canvas, false);
            bomb.gameObject.AddComponent<AudioSource>();
            bomb.countdownTotalText = Label("BombCount", bomb.gameObject);

            ControleForCycle push = Obj<ControleForCycle>("CycleControl");
            push.gameObject.AddComponent<AudioSource>();
            push.rbcycle = rider;
            push.MaincamAudio = mainCamera;
            push.speedfrwd = 2;
            push.speedOverThanFour = 0.01f;
            push.speedOverThanTwelv = 1;
            push.speedbkwrd = 20;

            // The level set-up: every level starts at the west end; its checkpoints stand along
            // the lane and its end at the east end.
            dialogueScript levels = Obj<dialogueScript>("Dialogue");
            levels.mainPlayer = rider;
            levels.arrow = Obj("Arrow", canvas);
            levels.startDialog = Obj("StartDialog", canvas);
            levels.startText = Label("StartText", levels.startDialog);
            levels.winText = Label("WinText", canvas, "", false);
            levels.gameOverText = Label("GameOverText", canvas, "", false);
            levels.time1 = Obj("Time1", canvas);
            levels.time2 = Obj("Time2", canvas);
            levels.time3 = Obj("Time3", canvas);
            string[][] checkpoints =
            {
                new[] { "midObj1" }, new[] { "midObj2" }, new[] { "midObj31", "midObj32" }, new[] { "midObj41", "midObj42" },
                new[] { "midObj5" }, new[] { "midObj61", "midObj62", "midObj63" }, new[] { "midObj71", "midObj72" }, new[] { "midObj81", "midObj82" },
            };
            GameObject route = Obj("Checkpoints");
            GameObject starts = Obj("Starts");
            // Levels 1 to 8 take their names from the table at index level - 1. Levels 9 to 16
            // each get one checkpoint, midObj9 to midObj16. These names must match the cases in
            // midCheck, which picks its flag by object name: midObj31 sets bmid32, and midObj32
            // sets bend3.
            for (int level = 1; level <= 16; level++)
            {
                string[] names = level <= 8 ? checkpoints[level - 1] : new[] { "midObj" + level };
                for (int i = 0; i < names.Length; i++)
                {
                    // A level's checkpoints are spaced by CheckpointX and alternate z = -2, 2, -2.
                    // Level 6, with three names, gets x 30, 60 and 90, and a one-checkpoint level
                    // gets x 60. All levels share the one Checkpoints parent, so checkpoints of
                    // different levels land on the same spots.
                    GameObject mid = Obj(names[i], route, new Vector3(CheckpointX(i + 1, names.Length), 0.5f, i % 2 == 0 ? -2 : 2), false);
                    // Whether centred at z -2 or 2, the 8-deep box still covers z = 0, where the
                    // rider starts.
                    Box(mid, new Vector3(1, 2, 8), true);
                    mid.AddComponent<midCheck>();
                    Kit.Set(levels, names[i], mid);
                }
            }
            levels.raceLevelObjects = Obj("RaceLevelObjects", null, false);
            // End point is built with active true under raceLevelObjects. The ten place ends below
            // are built with false and no parent.
            GameObject endPoint = End("End point", levels.raceLevelObjects, true);
            foreach (string place in new[] { "college", "race", "gathering", "help", "pharmacy", "cinema", "date", "swim", "dance", "marry" })
            {
                GameObject end = End(place + "End", null, false);
                Kit.Set(levels, place + "EndObj", end);
                // For race, the End field gets endPoint's transform rather than the raceEnd object
                // stored as raceEndObj. So the race level's end field and end object are two
                // different objects, both at x = TrackEnd.
                Kit.Set(levels, place + "End", place == "race" ? endPoint.transform : end.transform);
                GameObject start = Obj(place + "Start", starts, new Vector3(0, 0.5f, 0));
                start.transform.rotation = east;
                Kit.Set(levels, place + "Start", start.transform);
            }
            Box(Obj("Motorbike", null, new Vector3(40, 0.5f, 0), false), Vector3.one, false);

            LapSystem laps = Obj<LapSystem>("Laps");
            laps.Lapcounter = Label("LapCount", canvas);
            // Along the lane the pieces stand at LogProbe x 3, GateTrigger x 5, Start_Gate x 6,
            // LapLine x 10, Boost x 15 and Motorbike x 40. All of them lie between the starts at 0
            // and the ends at 120.
            Box(Obj("LapLine", null, new Vector3(10, 0.5f, 0)), new Vector3(1, 2, 8), true).gameObject.AddComponent<detect_collision>();
            Box(Obj("GateTrigger", null, new Vector3(5, 0.5f, 0)), new Vector3(1, 2, 8), true).gameObject.AddComponent<DoorEnter>().Cycle = rider;
            Obj("Start_Gate", null, new Vector3(6, 0.5f, 0));
            GameObject probe = Obj("LogProbe", null, new Vector3(3, 0.5f, 0), false);
            Box(probe, new Vector3(1, 2, 8), true);
            probe.AddComponent<OntriggerForcycle>();
            probe.AddComponent<TerrainDetection>();

            ActiveObjects intro = Obj<ActiveObjects>("IntroScene");
            intro.startScene = new[] { Obj("IntroSet", intro.gameObject) };
            // Enumerable.Repeat puts the same object reference in all 17 slots, so every index
            // from 0 to 16 yields this one spot. The camera spots below work the same way.
            intro.playerPos = Enumerable.Repeat(Obj("IntroRiderSpot", intro.gameObject), 17).ToArray();
            intro.initCamPos = Enumerable.Repeat(Obj("IntroCameraSpot", intro.gameObject), 17).ToArray();
            intro.initialCamera = introCamera.gameObject;
            intro.player = Obj("IntroRider", intro.gameObject);
            intro.gamePlay = Obj("GamePlay", intro.gameObject, false);

            GuiController gui = Obj<GuiController>("GuiController");
            gui.modeSlider = Obj<Slider>("ModeSlider", canvas);
            gui.player = rider;
            gui.destination = endPoint;
            gui.distanceText = Label("Distance", canvas);
            gui.loadingPanel = loading;
            gui.controlScript = push;
            gui.controlPanel = Obj("ControlPanel", canvas);
            gui.BikeCamera = Obj<BikeCamera>("BikeCamera").gameObject;
            gui.GO_Gesture = Many("Gesture", 3, canvas, false);
            gui.totalCoins = Label("TotalCoins", canvas);
            gui.gameOverReasonText = Label("GameOverReason", canvas);
            gui.GamePlayPanel = Obj("GamePlayPanel", canvas);
            gui.PausePanel = Obj("PausePanel", canvas, false);
            gui.GameOverPanel = Obj("GameOverPanel", canvas, false);
            // These are the three objects given AudioSources for the crowd and the main camera
            // above: both cheers and mainCamera.
            gui.GameOverPanel.AddComponent<Video>().OffAudio = new[] { cheers[0], cheers[1], mainCamera };
            gui.MissionCompletePanel = Obj("MissionCompletePanel", canvas, false);
            gui.MissionCompletePanel.AddComponent<MissionComplete>();
            Bonuses(gui.GameOverPanel, false);
            // Only the mission panel's texts are kept. Its rows come back as missionBonus,
            // timeBonus, airTime, totalScore, and the four assignments below follow that order by
            // index. The game-over panel's three texts are discarded.
            Text[] won = Bonuses(gui.MissionCompletePanel, true);
            gui.missionBonusText = won[0];
            gui.timeBonusText = won[1];
            gui.airTimeText = won[2];
            gui.totalScoreText = won[3];
            gui.winNext = Obj("Next", gui.MissionCompletePanel, false);
            gui.winMenu = Obj("Menu", gui.MissionCompletePanel, false);
            gui.winRestart = Obj("Restart", gui.MissionCompletePanel, false);
            // The names Menu and Restart repeat under both panels; each one is a child of its own
            // panel.
            gui.overMenu = Obj("Menu", gui.GameOverPanel, false);
            gui.overRestart = Obj("Restart", gui.GameOverPanel, false);
            gui.fad = Obj("Fade", canvas, false);
        }

        /// <summary>A level's end: the finish trigger that finishCheck knows by its name.</summary>
        static GameObject End(string name, GameObject parent, bool active)
        {
            // Every end stands at the lane's east end, (TrackEnd, 0.5, 0), so all levels' ends
            // share one spot.
            GameObject end = Obj(name, parent, new Vector3(TrackEnd, 0.5f, 0), active);
            Box(end, new Vector3(1, 2, 8), true);
            end.AddComponent<finishCheck>();
            return end;
        }

        /// <summary>An end panel's bonus rows, hidden at scale 0 until GuiController shows them.</summary>
        static Text[] Bonuses(GameObject panel, bool mission)
        {
            // The game-over panel lacks the missionBonus row, so it yields three texts and the
            // mission panel four.
            string[] rows = mission ? new[] { "missionBonus", "timeBonus", "airTime", "totalScore" } : new[] { "timeBonus", "airTime", "totalScore" };
            return rows.Select(row =>
            {
                // Each caption is lbl_ plus the row name, except totalScore, whose caption is
                // lbl_TotalScore with a capital T.
                Obj("lbl_" + (row == "totalScore" ? "TotalScore" : row), panel).transform.localScale = Vector3.zero;
                Text value = Label(row, panel, "0");
                value.transform.localScale = Vector3.zero;
                return value;
            }).ToArray();
        }
    }
}
