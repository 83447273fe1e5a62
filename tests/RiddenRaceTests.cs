/*
 * Drives the ridden bike race scene and checks what the game does: level and start placement, the
 * countdown that releases the bike, pedal, brake and steering input, pickups and their gauge, the
 * finish, crash and time-up endings, pause and scene buttons, AI routing, skid marks and
 * screenshot capture. Most tests begin with Race. Race writes the PlayerPrefs and the static level
 * that the scene reads when it loads, then the test calls Run or Host.Step to move time forward
 * before asserting. Bike reaches the Player rigidbody. RideTo holds the race button and steps
 * until the bike passes a z position, stopping after 3000 steps so a stuck bike fails an assertion
 * instead of hanging the test.
 */
using System.Linq;
using CycleController;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Controller = CycleController.CycleController;

namespace Game.Tests
{
    public class RiddenRaceTests : GameTest
    {
        /// <summary>The race as the menu leaves it: level, play mode and controls chosen.</summary>
        static void Race(int level, int mode = 0, int tilt = 1, bool mobile = true)
        {
            // The prefs are written before LoadScene so the new scene sets up with this level,
            // mode and tilt choice. In the tests below, mode 1 is VR play and tilt 0 swaps the
            // turn buttons for tilt steering.
            PlayerPrefs.SetInt("cLevel", level);
            PlayerPrefs.SetInt("Mode", mode);
            PlayerPrefs.SetInt("tilt", tilt);
            // The static level number is set along with the cLevel pref, as the menu path in the
            // first test leaves both.
            MainMenu_Script.levelNumber = level;
            SceneManager.LoadScene("_Mountain Game 1");
            // isMobile can only be set once the loaded scene's Player exists, which is after the
            // first step. The second step lets the controller act on the flag before the test
            // takes over.
            Host.Step();
            Get<Controller>("Player").isMobile = mobile;
            Host.Step();
        }

        static Rigidbody Bike
        {
            get { return Get<Rigidbody>("Player"); }
        }

        /// <summary>
        /// Holds the race button and steps until the bike's z reaches the given value. The
        /// 3000-step cap ends the loop even if the bike never gets there, and the caller's
        /// assertions then fail.
        /// </summary>
        static void RideTo(float z)
        {
            Do("down RaceButton");
            for (int i = 0; i < 3000 && Bike.transform.position.z < z; i++)
            {
                Host.Step();
            }
        }

        [Fact]
        public void ChosenLevelSetsUpTheRaceAndReleasesTheBikeAfterTheCount()
        {
            Load("Menu");
            // Level 3 and normal mode are chosen through the menu calls rather than through Race,
            // so the scene is reached the way a player reaches it.
            Do("call MainMenu LevelSelection 3", "call ModeSelection NormalMode");
            // The menu calls do not switch the scene at once, so the loop steps until the scene
            // name changes. One more step then lets the new scene finish its setup.
            while (Scene != "_Mountain Game 1")
            {
                Host.Step();
            }
            Host.Step();
            Assert.True(Active("Level3"));
            Assert.False(Active("Level1"));
            // The bike must sit exactly on Start3 and the first AI within 0.1 of AIStart3a, which
            // shows that only the chosen level's starts are used.
            Assert.Equal(Find("Start3").transform.position, Bike.transform.position);
            Assert.True(Vector3.Distance(Find("AIStart3a").transform.position, Find("AI1").transform.position) < 0.1f);
            Assert.Equal("3", Get<Text>("LevelNumber").text);
            // Level 3 allows 110 seconds, where level 1 allows 90 as the clock test shows. A
            // precision of 0 compares to whole seconds.
            Assert.Equal(110f, Get<Timmer>("Timer").getRemainingSec(), 0);
            Assert.Equal("3", Get<Text>("Count").text);
            // The bike stays kinematic through the 3-2-1 count and is released only after three
            // seconds have run.
            Assert.True(Bike.isKinematic);
            Run(3f);
            Assert.False(Bike.isKinematic);
            Assert.False(Active("StartCount"));
            Assert.True(Active("Controls"));
            Assert.True(Active("BikeCamera"));
        }

        [Fact]
        public void VrHidesItsObjectsAndRidesAtFullThrottle()
        {
            Race(1, mode: 1);
            Assert.False(Active("Controls"));
            Assert.True(Active("VRCamera"));
            Assert.False(Active("BikeCamera"));
            // A single tap with no held input is enough for the bike to cover more than a metre in
            // five seconds, which is what full throttle means here.
            Assert.True(VRCamera.isBike);
            Do("tap");
            Run(5f);
            Assert.True(Bike.transform.position.z > 1f);
        }

        [Fact]
        public void TestModePairsTheLevelChildWithItsStart()
        {
            // This test skips Race. It writes only cLevel and turns on test mode after the first
            // step, so on the next step positionTest 2 overrides the saved level 1 and picks both
            // Level2 and Start2.
            PlayerPrefs.SetInt("cLevel", 1);
            SceneManager.LoadScene("_Mountain Game 1");
            Host.Step();
            LevelManager levels = Get<LevelManager>("LevelManager");
            levels.isTestMode = true;
            levels.positionTest = 2;
            Host.Step();
            Assert.True(Active("Level2"));
            Assert.False(Active("Level3"));
            Assert.Equal(Find("Start2").transform.position, Bike.transform.position);
        }

        [Fact]
        public void RaceButtonRidesForwardAndBrakeButtonStops()
        {
            Race(1);
            Run(3f);
            CycleMobileUI pedal = Get<CycleMobileUI>("RaceButton");
            // The pedal input ramps instead of jumping. It reads about 0.5 after 0.08 s, which is
            // roughly 6 per second, and has reached its cap of 1 by 0.28 s.
            Do("down RaceButton");
            Run(0.08f);
            Assert.Equal(0.5f, pedal.input, 2);
            Run(0.2f);
            Assert.Equal(1f, pedal.input);
            Run(2f);
            float speed = Bike.velocity.z;
            Assert.True(speed > 1f);
            Assert.True(Bike.transform.position.z > 1f);

            // Releasing the pedal while holding the brake must bring the bike below 0.1 in two
            // seconds, and braking leaves the rigidbody drag at 0.5.
            Do("up RaceButton", "down BrakeButton");
            Run(2f);
            Assert.True(Bike.velocity.magnitude < 0.1f);
            Assert.Equal(0.5f, Bike.drag);
        }

        [Fact]
        public void TurnButtonsTiltAndKeyboardSteerTheFrontWheel()
        {
            Race(1);
            Run(3f);
            // A held turn button swings the front wheel to plus or minus 20 degrees and sets the
            // matching animator flag. 0.3 s is already enough to reach the full angle.
            WheelCollider front = Get<WheelCollider>("FrontWheel");
            Animator animator = Get<Animator>("Player");
            Do("down RightTurn");
            Run(0.3f);
            Assert.Equal(20f, front.steerAngle, 1);
            Assert.True(animator.GetBool("rightTurn"));
            Do("up RightTurn", "down LeftTurn");
            Run(0.5f);
            Assert.Equal(-20f, front.steerAngle, 1);
            Assert.True(animator.GetBool("leftTurn"));

            // Race reloads the scene, so the wheel is fetched again below instead of reusing
            // front.
            Race(1, tilt: 0);
            Run(3f);
            Assert.False(Active("LeftTurn"));
            Assert.True(Active("RaceButtonTilt"));
            // Tilt steering scales the 20-degree limit, so a tilt of -0.5 gives -10 degrees at
            // once, with no Run in between.
            Do("tilt -0.5");
            Assert.Equal(-10f, Get<WheelCollider>("FrontWheel").steerAngle, 1);
            Do("down RaceButtonTilt");
            Assert.False(Get<Image>("RaceHint").enabled);

            // With isMobile false, the keyboard Horizontal axis steers instead. A full axis gives
            // the full 20 degrees, and the bike still moves forward while it turns.
            Race(1, mobile: false);
            Run(3f);
            Do("axis Horizontal 1");
            Assert.Equal(20f, Get<WheelCollider>("FrontWheel").steerAngle, 1);
            Run(3f);
            Assert.True(Bike.transform.position.z > 0.5f);
        }

        [Fact]
        public void BoostPickupShowsThePowerUpAndGaugeForTwoSeconds()
        {
            Race(1);
            // Protect is hidden so that only the boost pickup at about z 5.6 is collected.
            Find("Protect").SetActive(false);
            Run(3f);
            RideTo(5.6f);
            Assert.True(Active("BoostPowerUp"));
            Assert.False(Active("Boost"));
            Assert.Equal("boost", Get<Image>("PowerUpIcon").sprite.name);
            Run(1f);
            // One second into a two-second boost, the gauge container is at full width and the
            // filler reads near half. The range 0.45 to 0.65 allows for step timing.
            Assert.Equal(1f, Find("FillerContainer").transform.localScale.x, 3);
            Assert.InRange(Get<Image>("Filler").fillAmount, 0.45f, 0.65f);
            Run(1f);
            Assert.False(Active("BoostPowerUp"));
            // The boost lasts the two seconds stored under the boost pref.
            Assert.Equal(2f, PlayerPrefs.GetFloat("boost"));
        }

        [Fact]
        public void APowerUpEndingLeavesTheGaugeToALaterOne()
        {
            // Protect is left in place this time. After the boost ends the protect pickup is
            // already active, and the container stays at full scale, so the boost's ending must
            // not shrink the gauge that protect is still using.
            Race(1);
            Run(3f);
            RideTo(5.6f);
            Run(2.2f);
            Assert.False(Active("BoostPowerUp"));
            Assert.True(Active("ProtectPowerUp"));
            Assert.Equal(1f, Find("FillerContainer").transform.localScale.x, 3);
        }

        [Theory]
        [InlineData("Protect", "ProtectPowerUp", "protect")]
        [InlineData("Brake", "BrakePowerUp", "brake")]
        public void EachPickupShowsItsOwnPowerUp(string pickup, string shown, string icon)
        {
            Race(1);
            Run(3f);
            // The bike stops 0.4 short of the pickup's centre, which is near enough for the pickup
            // to register.
            RideTo(Find(pickup).transform.position.z - 0.4f);
            Assert.True(Active(shown));
            Assert.Equal(icon, Get<Image>("PowerUpIcon").sprite.name);
        }

        [Fact]
        public void StoredDurationsUpgradeUntilPastSeven()
        {
            StoreData.Powerup boost = StoreData.Powerup.boost;
            // Each setPowerUpValue(3, ...) call adds 3 seconds only while the value is seven or
            // less. So 2 becomes 5, then 8, and the third call leaves it at 8.
            Assert.Equal(2f, StoreData._instance.getPowerupsValue(boost));
            StoreData._instance.setPowerUpValue(3, boost);
            Assert.Equal(5f, StoreData._instance.getPowerupsValue(boost));
            StoreData._instance.setPowerUpValue(3, boost);
            StoreData._instance.setPowerUpValue(3, boost);
            Assert.Equal(8f, StoreData._instance.getPowerupsValue(boost));

            Race(1);
            // Finish is hidden so the race does not end during the eight-second boost. The boost
            // is still on at 7.5 s and gone by 8.1 s.
            Find("Finish").SetActive(false);
            Run(3f);
            RideTo(5.6f);
            Run(7.5f);
            Assert.True(Active("BoostPowerUp"));
            Run(0.6f);
            Assert.False(Active("BoostPowerUp"));
        }

        [Fact]
        public void FinishShowsLevelCompleteSavesProgressAndFreezesTime()
        {
            Race(1);
            Run(3f);
            // The level 1 finish lies just past z 59.5, and the extra 0.1 s lets the completion
            // handling run.
            RideTo(59.5f);
            Run(0.1f);
            Assert.True(Active("LevelCompletePanel"));
            Assert.False(Active("Controls"));
            Assert.Equal(1, GameStateManager._instance().getCompleteLevel());
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("Finished", Host.Logged);
            Assert.True(UIController.isLevelComplete);

            // A GameOver message that arrives after completion must not open the game-over panel,
            // because UIController.isLevelComplete is already set.
            GameEvents.SendMessage(GameState.GameOver, Get<PlayerController>("Player"));
            Assert.False(Active("GameOverPanel"));
        }

        [Theory]
        [InlineData(7, 5, "LevelCompletePanel", 7)]
        [InlineData(2, 5, "LevelCompletePanel", 5)]
        [InlineData(8, 5, "GameCompletePanel", 5)]
        [InlineData(2, 0, "VRLevelComplete", 2, 1)]
        public void LevelCompleteBelowEightGameCompleteFromEightProgressNeverLowered(int level, int saved, string panel, int progress, int mode = 0)
        {
            // The saved progress is written before the race. The rows show that progress rises to
            // the raced level (7 replaces 5) but never falls (2 leaves 5). Level 8 opens
            // GameCompletePanel, and mode 1 uses the VR panel.
            PlayerPrefs.SetInt("complete", saved);
            Race(level, mode);
            GameEvents.SendMessage(GameState.LevelComplete, Get<PlayerController>("Player"));
            Assert.True(Active(panel));
            Assert.Equal(progress, GameStateManager._instance().getCompleteLevel());
        }

        [Fact]
        public void StoneCrashesTheBikeAndGameOverFollowsThreeSecondsLater()
        {
            Race(1);
            // The stone is moved onto the bike's line at z 10. Riding to 8.5 and then 0.3 s more
            // brings the collision.
            Find("Stone").transform.position = new Vector3(0, 0.5f, 10);
            Run(3f);
            RideTo(8.5f);
            Run(0.3f);
            Assert.True(Get<Animator>("Player").GetBool("crash"));
            Assert.Contains(SoundManager._instent.CrashSound, Get<AudioSource>("SoundManager").oneShots);
            // Game over waits three seconds after the crash. It is not shown at 2.5 s, but by 3.1
            // s it is shown and the bike is made kinematic.
            Run(2.5f);
            Assert.False(Active("GameOverPanel"));
            Run(0.6f);
            Assert.True(Active("GameOverPanel"));
            Assert.True(Bike.isKinematic);

            // In the second case the right turn is held for 1.5 s so the bike steers off the
            // straight line, and game over follows within ten seconds without any stone.
            Race(1);
            Run(3f);
            Do("down RaceButton", "down RightTurn");
            Run(1.5f);
            Do("up RightTurn");
            Run(10f);
            Assert.True(Active("GameOverPanel"));
        }

        [Fact]
        public void TerrainSoundFollowsTheTextureUnderTheBike()
        {
            Race(1);
            AudioSource sound = Get<AudioSource>("SoundManager");
            // Before the bike moves, the dirt clip is loaded. Past z 21 the source switches to a
            // looping grass clip.
            Assert.Equal("dirt", sound.clip.name);
            Run(3f);
            RideTo(21f);
            Run(0.1f);
            Assert.Equal("grass", sound.clip.name);
            Assert.True(sound.loop);
            // GetMainTexture gives the index of the dominant terrain texture at a point: 1 at z 30
            // and 2 at z 45.
            Assert.Equal(1, TerrainSurface.GetMainTexture(new Vector3(0, 0, 30)));
            Assert.Equal(2, TerrainSurface.GetMainTexture(new Vector3(0, 0, 45)));
        }

        [Fact]
        public void LevelClockCountsDownAndTimeUpEndsTheRace()
        {
            Race(1);
            Timmer timmer = Get<Timmer>("Timer");
            // Level 1 starts with 90 seconds. One second in, the clock reads 01:28, while the
            // pause test reads 01:29 at half a second.
            Assert.Equal(90f, timmer.getRemainingSec(), 0);
            Run(1f);
            Assert.Equal("01:28", timmer.txtTime.text);
            // Cutting timeForLevel to 6 after 1 s leaves 3.5 s once the next 1.5 s has run. The
            // text is red by then while the race is still on, and the following 4 s run past zero.
            timmer.timeForLevel = 6f;
            Run(1.5f);
            Assert.Equal(Color.red, timmer.txtTime.color);
            Assert.False(Active("GameOverPanel"));
            Run(4f);
            Assert.Equal("00:00", timmer.txtTime.text);
            Assert.True(Active("GameOverPanel"));
            Assert.True(Get<Image>("TimeUp").enabled);
        }

        [Fact]
        public void LevelClockStandsStillInVr()
        {
            Race(1, mode: 1);
            Run(4f);
            // In VR the clock never starts: after four seconds it still shows 01:30 and exactly
            // 90.
            Assert.Equal("01:30", Get<Timmer>("Timer").txtTime.text);
            Assert.Equal(90f, Get<Timmer>("Timer").getRemainingSec());
        }

        [Fact]
        public void PauseResumeRetryHomeAndNextLevel()
        {
            Race(1);
            Run(0.5f);
            // Pausing sets timeScale to 0, mutes AudioListener.volume and hides the controls. 0.5
            // s in, 89.5 s remain and the panel shows 01:29.
            Do("call UIController pauseBtn");
            Assert.True(Active("PausePanel"));
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(0f, AudioListener.volume);
            Assert.Equal("1", Get<Text>("PauseLevel").text);
            Assert.Equal("01:29", Get<Text>("PauseTime").text);
            Assert.False(Active("Controls"));
            Do("call UIController resumeBtn");
            Assert.False(Active("PausePanel"));
            Assert.Equal(1f, Time.timeScale);
            Assert.True(Active("Controls"));

            // Retry reloads the same scene, so the load message appears twice, counting the load
            // that Race made.
            Do("call UIController btnRetry");
            Assert.Equal(2, Host.Logged.Count(l => l == "Loaded scene _Mountain Game 1"));

            // nextLevel writes level 2 to both the pref and the static level number, and the
            // reloaded scene shows Level2 after a short run.
            Do("call UIController nextLevel");
            Run(0.02f);
            Assert.Equal(2, PlayerPrefs.GetInt("cLevel"));
            Assert.Equal(2, MainMenu_Script.levelNumber);
            Assert.True(Active("Level2"));
            Assert.Equal("2", Get<Text>("LevelNumber").text);

            Do("call UIController btnHome");
            Assert.Equal("Menu", Scene);
        }

        [Fact]
        public void EscapePausesOnlyInVr()
        {
            Race(1);
            // Escape is ignored outside VR and opens the pause panel in VR mode.
            Do("key Escape");
            Assert.False(Active("PausePanel"));
            Race(1, mode: 1);
            Do("key Escape");
            Assert.True(Active("PausePanel"));
        }

        [Fact]
        public void AiRidersSetOutForTheirTargetAndRecomputeEachSecond()
        {
            // Level 3 is used because its AI start is the one placed in the first test. After 0.1
            // s the agent is heading for Target, which lines up with the level's Finish in x and
            // lies beyond it in z.
            Race(3);
            Run(0.1f);
            NavMeshAgent agent = Get<NavMeshAgent>("AI1");
            Vector3 target = Find("Target").transform.position;
            Assert.Equal(target, agent.destination);
            Vector3 finish = Find("Level3").transform.Find("Finish").position;
            Assert.Equal(finish.x, target.x);
            Assert.True(target.z > finish.z);
            // The rider's NavMeshObstacle stays disabled while its agent moves.
            Assert.False(Get<NavMeshObstacle>("AI1").enabled);
            float before = Vector3.Distance(agent.transform.position, target);
            Run(2f);
            // Two seconds close the distance by 6, a pace of 3 per second, checked to one decimal.
            Assert.Equal(before - 6f, Vector3.Distance(agent.transform.position, target), 1);
            // meshPath is private on CycleAI, so reflection reads it. A second later its first
            // corner has moved while corner 1 is still the target, which shows the path is
            // recomputed.
            NavMeshPath path = (NavMeshPath)typeof(CycleAI).GetField("meshPath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Get<CycleAI>("AI1"));
            Vector3 corner = path.corners[0];
            Run(1f);
            Assert.NotEqual(corner, path.corners[0]);
            Assert.Equal(target, path.corners[1]);
        }

        [Fact]
        public void SlidingOnMudLaysJoinedSkidMarksAndDirtBreaksTheChain()
        {
            Race(1);
            Run(3f);
            Skidmarks store = Get<Skidmarks>("Skidmarks");
            // The bike is placed at z 44 and pushed sideways at 3 along x so it slides. Within 0.1
            // s at least eight mark sections are laid.
            Bike.transform.position = new Vector3(0, 0.5f, 44);
            Bike.velocity = new Vector3(3, 0, 0);
            Run(0.1f);
            Assert.True(store.markCount >= 8);
            Skidmarks.MarkSection last = store.marks[store.markCount - 1];
            // The newest section links through lastIndex to the entry two before it, which joins
            // it to its strip. Marks sit 0.02 above the ground.
            Assert.Equal(store.markCount - 3, last.lastIndex);
            Assert.Equal(0.02f, last.pos.y, 3);

            // On dirt at z 5 the count read after 0.1 s is still the same 0.1 s later, so no
            // sections are added there.
            Bike.transform.position = new Vector3(0, 0.5f, 5);
            Run(0.1f);
            int laid = store.markCount;
            Run(0.1f);
            Assert.Equal(laid, store.markCount);

            // A box tagged Skidmark at z 5 makes sliding lay marks again. The first new section
            // has lastIndex -1, so it starts a new strip instead of joining the old one.
            GameObject patch = new GameObject("Ramp");
            patch.tag = "Skidmark";
            patch.transform.position = new Vector3(0, 0, 5);
            patch.AddComponent<BoxCollider>().size = new Vector3(4, 1, 4);
            Bike.velocity = new Vector3(3, 0, 0);
            Run(0.04f);
            Assert.Equal(-1, store.marks[laid].lastIndex);
            Assert.True(store.markCount > laid);
        }

        [Fact]
        public void RestartCountsDownEachSecondThenReloads()
        {
            Race(1);
            // Opening VRGameOver starts a three-second count that drops by one each second. At 0
            // it logs the restart message and reloads, and the load count of 2 includes the load
            // Race made.
            Do("open VRGameOver");
            Text counter = Get<Text>("RestartIn");
            Assert.Equal("3", counter.text);
            Run(1f);
            Assert.Equal("2", counter.text);
            Run(2f);
            Assert.Equal("0", counter.text);
            Assert.Contains("Game Restarting....", Host.Logged);
            Assert.Equal(2, Host.Logged.Count(l => l == "Loaded scene _Mountain Game 1"));
        }

        [Fact]
        public void ScreenshotsOnPauseRepeatAndOnGameOverHideTheCamera()
        {
            Race(1);
            Do("call UIController pauseBtn");
            // The pause capture's picture is the texture of its RawImage. Setting takeScreenShot
            // to 1 is consumed back to 0 within one step, and the capture object stays active.
            ScreenCapture pause = Get<ScreenCapture>("PauseCapture");
            Assert.Same(pause.Pic, Get<RawImage>("PauseCaptureImage").texture);
            Assert.Equal(0, pause.takeScreenShot);
            pause.takeScreenShot = 1;
            Host.Step();
            Assert.Equal(0, pause.takeScreenShot);
            Assert.True(Active("PauseCapture"));

            Do("call UIController resumeBtn");
            GameEvents.SendMessage(GameState.GameOver, Get<PlayerController>("Player"));
            Host.Step();
            // Game over sets its capture's takeScreenShot to 2 and hides the capture object
            // between 0.9 and 1.1 s later.
            ScreenCapture over = Get<ScreenCapture>("GameOverCapture");
            Assert.Same(over.Pic, Get<RawImage>("GameOverCaptureImage").texture);
            Assert.Equal(2, over.takeScreenShot);
            Run(0.9f);
            Assert.True(Active("GameOverCapture"));
            Run(0.2f);
            Assert.False(Active("GameOverCapture"));
        }
    }
}
