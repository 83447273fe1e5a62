/*
 * Exercises the tapped race scene, where the rider moves by taps, a speed button or push controls.
 * The tests cover the intro count and camera hand-over, tap meters, AI riders on splines, crowd
 * audio, the checkpoint arrow, the race clock, hazards, bonuses, end-panel buttons, laps and
 * progress saved to PlayerPrefs. Tapped writes the static level and mode fields and the saved
 * round, then loads the scene, so every test sets the prefs it depends on before calling Tapped.
 * Rider, RunUntilRiderAt and Aim read the Player and Arrow objects. RunUntilRiderAt steps until
 * the rider passes an x position and gives up after 2000 steps.
 */
using ExampleHost;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class TappedRaceTests : GameTest
    {
        /// <summary>The race as the menu leaves it: level and mode chosen, a round saved.</summary>
        static void Tapped(int level, string mode = "Tournament", int round = 1)
        {
            // The tests use the modes Tournament, Level, QuickRace and HurdleMode. The round pref
            // advances only in Tournament, as RoundsAdvanceOnlyInATournament shows.
            MainMenu_Script.levelNumber = level;
            LevelSelection_Script.modeSelection = mode;
            PlayerPrefs.SetInt("round", round);
            Load("_Mountain Game");
        }

        static Transform Rider
        {
            get { return Find("Player").transform; }
        }

        static void RunUntilRiderAt(float x)
        {
            // Progress in this scene runs along +x, where the ridden race runs along z.
            for (int i = 0; i < 2000 && Rider.position.x < x; i++)
            {
                Host.Step();
            }
        }

        /// <summary>Where the guide arrow points.</summary>
        static Vector3 Aim(string target)
        {
            // Gives the unit vector from the arrow to the target, so a correctly aimed arrow's
            // forward equals it exactly.
            return (Find(target).transform.position - Find("Arrow").transform.position).normalized;
        }

        [Fact]
        public void CountHoldsTheRaceUntilGoAndTheCamerasHandOver()
        {
            Load("Menu");
            // Round 1 is picked from the Tournament menu. After 3.02 s the scene has loaded and
            // the first intro shot is live with the main camera off, CountDown.stop holding the
            // race and both animators disabled.
            Do("open Tournament", "call Tournament Round1");
            Run(3.02f);
            Assert.Equal("_Mountain Game", Scene);
            Assert.True(Active("IntroShot1"));
            Assert.False(Active("Main Camera"));
            Assert.True(CountDown.stop);
            Assert.False(Get<AIAnimator>("Cycle 3").enabled);
            Assert.False(Get<PlayerAnimator>("bodies").enabled);
            Run(1.2f);
            // Each count value appears in Host.Drawn about a second after the one before, and the
            // intro line appears with the 3.
            Assert.Contains("3", Host.Drawn);
            Assert.Contains("Let's start a bicycle\nrace with the besties.", Host.Drawn);
            Run(1f);
            Assert.Contains("2", Host.Drawn);
            Run(1f);
            Assert.Contains("1", Host.Drawn);
            // At the count of 1 the level timer still holds the full 80 seconds.
            Assert.Equal(80f, Get<CountDown>("Text_Level").timeLeft);
            Run(0.8f);
            // GO clears the static stop flag, enables the AI and player animators and hides the
            // tap button.
            Assert.Contains(" GO!! ", Host.Drawn);
            Assert.False(CountDown.stop);
            Assert.True(Get<AIAnimator>("Cycle 6").enabled);
            Assert.True(Get<PlayerAnimator>("bodies").enabled);
            Assert.False(Active("TapButton"));
            // IntroShot3 shows for about a second after GO. Then the main camera and IntroCamera
            // take over, IntroRider goes, and the CameraDepth audio starts.
            Run(0.9f);
            Assert.True(Active("IntroShot3"));
            Run(0.2f);
            Assert.True(Active("Main Camera"));
            Assert.False(Active("IntroShot3"));
            Assert.True(Active("IntroCamera"));
            Assert.False(Active("IntroRider"));
            Assert.True(Get<AudioSource>("CameraDepth").isPlaying);
            // IntroCamera's depth is still 0 ten seconds later and drops to -1 within two more, so
            // cameras of higher depth draw over it.
            Run(10f);
            Assert.Equal(0f, Get<Camera>("IntroCamera").depth);
            Run(2f);
            Assert.Equal(-1f, Get<Camera>("IntroCamera").depth);
        }

        [Fact]
        public void TapsFillTheMetersWhichDrainWithoutTaps()
        {
            Tapped(1);
            Run(4.1f);
            // Four taps in one step light bar 2 and step 2 but not bar 3. A tenth of a second
            // without taps drains the meter back to step 1.
            Do("tap", "tap", "tap", "tap");
            Assert.True(Active("Bar2"));
            Assert.False(Active("Bar3"));
            Assert.True(Active("Step2"));
            Assert.False(Active("Step1"));
            Run(0.1f);
            Assert.False(Active("Bar2"));
            Assert.True(Active("Step1"));
        }

        [Fact]
        public void SpeedButtonStepsTheSpeed()
        {
            Tapped(1);
            // Holding the speed button raises TouchButtonlogic.speed in steps of 4: 4 by 0.3 s, 8
            // by 0.5 s and 12 by 1.1 s. Releasing it lets the speed fall back to 0 within 1.2 s.
            Do("call SpeedButton SpeedButtonDown");
            Run(0.3f);
            Assert.Equal(4f, TouchButtonlogic.speed);
            Run(0.2f);
            Assert.Equal(8f, TouchButtonlogic.speed);
            Run(0.6f);
            Assert.Equal(12f, TouchButtonlogic.speed);
            Do("call SpeedButton SpeedButtonUp");
            Run(1.2f);
            Assert.Equal(0f, TouchButtonlogic.speed);
        }

        [Fact]
        public void CrowdAudioMutesForEightSecondsOnALowRoll()
        {
            // A seed whose first roll (the spline rider's, at 6 s) keeps the crowd on and whose
            // second (the meter rider's, 6 s after GO) mutes it.
            int seed = 0;
            // Each candidate seed is set and two Random.Range(0, 2) rolls are drawn, until the
            // first roll is 1 and the second is 0. The seed is set again after Tapped so the
            // scene's rolls draw that same pair.
            do
            {
                Random.InitState(++seed);
            }
            while (Random.Range(0, 2) != 1 || Random.Range(0, 2) != 0);
            Tapped(1);
            Random.InitState(seed);
            Run(6.2f);
            // At 6.2 s the first roll has kept Cheer1 on. By 10.2 s the second roll has muted both
            // crowd sources, and Cheer2 is back 8 s after that.
            Assert.True(Get<AudioSource>("Cheer1").enabled);
            Run(4f);
            Assert.False(Get<AudioSource>("Cheer1").enabled);
            Assert.False(Get<AudioSource>("Cheer2").enabled);
            Run(8f);
            Assert.True(Get<AudioSource>("Cheer2").enabled);
        }

        [Fact]
        public void AiRidersFollowTheirSplineAfterGo()
        {
            Tapped(1);
            // Before GO the spline rider does not move. Six seconds in, its x equals TrackEnd
            // times passedTime at a fixed height of 0.5, and Cycle 6 has a larger passedTime, so
            // it is further along.
            Vector3 before = Find("Cycle 3").transform.position;
            Run(3f);
            Assert.Equal(before, Find("Cycle 3").transform.position);
            Run(3f);
            AIAnimator ai = Get<AIAnimator>("Cycle 3");
            Assert.True(ai.passedTime > 0.01f);
            Assert.Equal(Scenes.TrackEnd * ai.passedTime, ai.transform.position.x, 1);
            Assert.Equal(0.5f, ai.transform.position.y, 3);
            Assert.True(Get<AIAnimator>("Cycle 6").passedTime > ai.passedTime);
        }

        [Fact]
        public void LevelSetUpPlacesTheRiderAndTheArrowFollowsTheCheckpoints()
        {
            // In Level mode, level 3 enables only its own checkpoints and end. It also sets the
            // start text and the level label, hides the start dialog and points the arrow at the
            // first checkpoint.
            Tapped(3, "Level");
            Assert.True(Active("midObj31"));
            Assert.True(Active("midObj32"));
            Assert.True(Active("gatheringEnd"));
            Assert.False(Active("midObj1"));
            Assert.False(Active("collegeEnd"));
            Assert.Equal("If you will reache in time to finish point.\nThis will be a World Record", Get<Text>("StartText").text);
            Assert.Equal("3", Get<Text>("LevelNumber").text);
            Assert.False(Active("StartDialog"));
            Assert.Equal(Aim("midObj31"), Find("Arrow").transform.forward);

            // Passing x 40.5 sets midCheck.bmid32 and turns the arrow to midObj32. Passing 80.5
            // sets bend3 and turns the arrow to gatheringEnd.
            RunUntilRiderAt(40.5f);
            Host.Step();
            Assert.True(midCheck.bmid32);
            Assert.Equal(Aim("midObj32"), Find("Arrow").transform.forward);
            RunUntilRiderAt(80.5f);
            Host.Step();
            Assert.True(midCheck.bend3);
            Assert.Equal(Aim("gatheringEnd"), Find("Arrow").transform.forward);
        }

        [Fact]
        public void ArrowTakesLevelSixCheckpointsInOrderThenTheEnd()
        {
            Tapped(6, "Level");
            string[] order = { "midObj61", "midObj62", "midObj63", "cinemaEnd" };
            for (int reached = 0; reached < order.Length; reached++)
            {
                // The checkpoint flags are set directly instead of by riding. Each pass raises one
                // more flag, and after one step the arrow must aim at the next target in the
                // order.
                midCheck.bmid62 = reached > 0;
                midCheck.bmid63 = reached > 1;
                midCheck.bend6 = reached > 2;
                Host.Step();
                Assert.Equal(Aim(order[reached]), Find("Arrow").transform.forward);
            }
        }

        [Fact]
        public void LevelTwoTurnsOnTheRaceObjectsAndOtherModesBlankTheLabel()
        {
            // QuickRace on level 2 enables the race objects and End point. Outside Level mode the
            // level label is left empty.
            Tapped(2, "QuickRace");
            Assert.True(Active("RaceLevelObjects"));
            Assert.True(Active("End point"));
            Assert.Equal("", Get<Text>("LevelNumber").text);
            Assert.Equal(Aim("midObj2"), Find("Arrow").transform.forward);
        }

        [Fact]
        public void RaceClockRunningOutEndsTheRace()
        {
            Tapped(1);
            // The clock starts after the four-second intro count, so with 5 s on it the race is
            // still on at 4.2 s and over by 9.2 s. The game-over panel replaces the play panel,
            // the time-bonus label is scaled to (1, 1, 0), the clock text turns red and a vibrate
            // is logged.
            Get<CountDown>("Text_Level").timeLeft = 5;
            Run(4.2f);
            Assert.False(GuiController.gameOver);
            Run(5f);
            Assert.True(GuiController.gameOver);
            Assert.True(Active("GameOverPanel"));
            Assert.False(Active("GamePlayPanel"));
            Assert.Equal(new Vector3(1, 1, 0), Find("lbl_timeBonus").transform.localScale);
            Assert.Equal(Color.red, Get<Text>("Text_Level").color);
            Assert.Contains("Vibrate", Host.Logged);
        }

        [Fact]
        public void MotorbikeHitEndsTheRaceFourSecondsLaterWithTimeBonusCoins()
        {
            Tapped(1);
            // The motorbike hit near x 39 vibrates at once but holds game over for four seconds:
            // it has not happened at 3.9 s and is shown by 4.1 s.
            Do("open Motorbike");
            RunUntilRiderAt(39f);
            Host.Step();
            Assert.Contains("Vibrate", Host.Logged);
            Run(3.9f);
            Assert.False(GuiController.gameOver);
            Run(0.2f);
            Assert.True(Active("GameOverPanel"));
            float left = CountDown.myTimeLeftcheck;
            // The coins paid are three per second left on the clock, truncated, with one extra
            // allowed for rounding. speedNum shows the same bonus within 10.
            Assert.InRange(PlayerPrefs.GetInt("TotalCoins"), (int)(left * 3), (int)(left * 3) + 1);
            Assert.InRange(GuiController.speedNum, (int)(left * 3), (int)(left * 3) + 10);
            // After the hit the crowd audio is muted and the rider's rigidbody is stopped.
            Assert.False(Get<AudioSource>("Cheer1").enabled);
            Assert.Equal(Vector3.zero, Get<Rigidbody>("Player").velocity);
        }

        [Fact]
        public void BombTimerTicksThenEndsTheRaceAsTimeOver()
        {
            Tapped(1);
            // activationTime is static and set before the timer object opens, so the count starts
            // at 3s and two sounds play on opening. At 3 s the reason reads Time Over, and the
            // panel follows within 0.8 s.
            BombDisposeTimer.activationTime = 3;
            Do("open BombTimer");
            Assert.Equal("3s", Get<Text>("BombCount").text);
            Assert.Equal(2, Get<AudioSource>("BombTimer").oneShots.Count);
            Run(3f);
            Assert.Equal("Time Over!", GuiController.strGameOverReason);
            Run(0.8f);
            Assert.True(Active("GameOverPanel"));
            Assert.Equal("Time Over!", Get<Text>("GameOverReason").text);
        }

        [Fact]
        public void TimeBonusIsThreePerSecondLeft()
        {
            Tapped(1);
            Run(6f);
            Do("call GuiController BtnController Pause");
            // Paused at 6 s, the bonus is 3 per second left, truncated. The range 231 to 237 means
            // 77 to 79 seconds remain on the 80-second clock.
            Assert.Equal((int)(CountDown.myTimeLeftcheck * 3), GuiController.speedNum);
            Assert.InRange(GuiController.speedNum, 231, 237);

            // The bonus at the finish is the time left then, not the one paused at.
            Do("call GuiController BtnController Resume");
            Run(6f);
            GuiController.missionComplete = true;
            Host.Step();
            Assert.InRange(GuiController.speedNum, (int)(CountDown.myTimeLeftcheck * 3) - 1, (int)(CountDown.myTimeLeftcheck * 3) + 1);
        }

        [Fact]
        public void FinishShowsMissionCompletePaysAndAdvances()
        {
            // Coins start at 100. At the finish near x 119, the 250 mission bonus and the time
            // bonus are added, level 2 is unlocked under two keys, SelectLevel becomes 1 and the
            // round moves to 2.
            PlayerPrefs.SetInt("TotalCoins", 100);
            Tapped(1);
            RunUntilRiderAt(119f);
            Run(0.1f);
            Assert.True(GuiController.missionComplete);
            Assert.True(Active("MissionCompletePanel"));
            Assert.Equal("250", Get<Text>("missionBonus").text);
            Assert.Equal("open", PlayerPrefs.GetString("level2"));
            Assert.Equal(1, PlayerPrefs.GetInt("SelectLevel"));
            Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
            Assert.Equal(2, PlayerPrefs.GetInt("round"));
            int timeBonus = GuiController.speedNum;
            // The range lets the paid total trail speedNum by up to 3, which is one second of time
            // bonus.
            Assert.InRange(PlayerPrefs.GetInt("TotalCoins"), 100 + 250 + timeBonus - 3, 100 + 250 + timeBonus);
            Assert.True(Active("Next"));
        }

        [Theory]
        [InlineData(8, 650, 9)]
        [InlineData(9, 0, 10)]
        [InlineData(16, 0, 1)]
        public void MissionBonusPerLevelAndSelectLevelWrapsAfterSixteen(int selected, int coins, int next)
        {
            // Opening the panel pays the bonus for the selected level: 650 at 8, and 0 at 9 and
            // 16. It advances SelectLevel, wrapping 16 to 1, and sets the Level key one past the
            // new selection, or Level1 after the wrap. For example, 8 becomes 9 and Level10 is
            // set.
            PlayerPrefs.SetInt("SelectLevel", selected);
            Tapped(1);
            Do("open MissionCompletePanel");
            Assert.Equal(coins, MissionComplete.missionCompleteBonus);
            Assert.Equal(coins, PlayerPrefs.GetInt("TotalCoins"));
            Assert.Equal(next, PlayerPrefs.GetInt("SelectLevel"));
            Assert.Equal(1, PlayerPrefs.GetInt("Level" + (selected == 16 ? 1 : next + 1)));
        }

        [Theory]
        [InlineData("Tournament", 3, 4)]
        [InlineData("Tournament", 5, 5)]
        [InlineData("QuickRace", 3, 3)]
        public void RoundsAdvanceOnlyInATournament(string mode, int round, int after)
        {
            // Round 5 is the cap, so round 3 becomes 4 while 5 stays 5. A QuickRace leaves the
            // round unchanged.
            Tapped(1, mode, round);
            GuiController.missionComplete = true;
            Host.Step();
            Assert.Equal(after, PlayerPrefs.GetInt("round"));
        }

        [Fact]
        public void PauseResumeRestartAndMenuActOnTheOpenPanel()
        {
            Tapped(1);
            // Before the rider moves, the distance label reads -49.
            Assert.Equal("-49", Get<Text>("Distance").text);
            Do("call GuiController BtnController Pause");
            Assert.True(Active("PausePanel"));
            Assert.False(Active("GamePlayPanel"));
            Assert.Equal(0f, Time.timeScale);
            Do("call GuiController BtnController Resume");
            Assert.False(Active("PausePanel"));
            Assert.Equal(1f, Time.timeScale);
            // Restart from the pause panel records _Mountain Game 1 as the scene to load and shows
            // Loading. Menu reaches the Menu scene after about three seconds.
            Do("call GuiController BtnController Pause", "call GuiController BtnController Restart");
            Assert.Equal("_Mountain Game 1", LevelSelection_Script.loadedLevelName);
            Assert.True(Active("Loading"));

            Tapped(1);
            Do("call GuiController BtnController Pause", "call GuiController BtnController Menu");
            Run(3.1f);
            Assert.Equal("Menu", Scene);
        }

        [Theory]
        [InlineData("MissionCompletePanel", "Restart", 10, 9, "_Mountain Game")]
        [InlineData("MissionCompletePanel", "Next", 16, 3, "_Mountain Game 1")]
        [InlineData("MissionCompletePanel", "Next", 5, 8, "Menu")]
        [InlineData("MissionCompletePanel", "Next", 2, 9, "_Mountain Game 1")]
        [InlineData("GameOverPanel", "Restart", 3, 3, "_Mountain Game 1")]
        [InlineData("GameOverPanel", "Restart", 3, 9, "_Mountain Game 1")]
        [InlineData("PausePanel", "Restart", 3, 9, "_Mountain Game 1")]
        [InlineData("GameOverPanel", "Menu", 3, 3, "Menu")]
        public void EndPanelButtonsChooseTheNextScene(string panel, string button, int level, int unlocked, string loaded)
        {
            PlayerPrefs.SetInt("UnLockForGame", unlocked);
            Tapped(level);
            // GamePlayPanel is closed so that only the chosen panel is open when the button is
            // pressed. The rows show Next leading to Menu for level 5 with 8 unlocked, but to
            // _Mountain Game 1 for levels 2 and 16.
            Do("open " + panel, "close GamePlayPanel", "call GuiController BtnController " + button);
            Assert.Equal(loaded, LevelSelection_Script.loadedLevelName);
            Assert.True(Active("Loading"));
            if (button == "Next")
            {
                // Next also advances the static level, wrapping 16 to 1.
                Assert.Equal(level == 16 ? 1 : level + 1, MainMenu_Script.levelNumber);
            }
        }

        [Fact]
        public void TheDKeyLeavesTheSavedProgress()
        {
            PlayerPrefs.SetInt("TotalCoins", 500);
            Tapped(1);
            Do("key D");
            Assert.Equal(500, PlayerPrefs.GetInt("TotalCoins"));
        }

        [Fact]
        public void GestureHintsShowInTheFirstRaces()
        {
            // With the title pref at 1, the scene sets the gesture pref to 1 on load. Gesture1 is
            // showing by 8.1 s, and an upward gesture swaps it for Gesture3.
            PlayerPrefs.SetInt("title", 1);
            Tapped(1);
            Assert.Equal(1, PlayerPrefs.GetInt("gesture"));
            Run(8.1f);
            Assert.True(Active("Gesture1"));
            GuiController.gestureUp = true;
            Run(0.1f);
            Assert.True(Active("Gesture3"));
            Assert.False(Active("Gesture1"));
        }

        [Fact]
        public void WonRoundsKnockOutRivalsForGood()
        {
            Tapped(1);
            // Winning round 1 stores 1 under Cycle 2 and hides the Dalmatian rival.
            // missionComplete is static, so it is cleared before the next load.
            GuiController.missionComplete = true;
            Run(0.1f);
            Assert.Equal(1, PlayerPrefs.GetInt("Cycle 2"));
            Assert.False(Active("Dalmatian"));

            GuiController.missionComplete = false;
            // In a later tournament round the Dalmatian stays out while dog1 races, but a
            // QuickRace brings the Dalmatian back.
            Tapped(3, "Tournament", 3);
            Assert.False(Active("Dalmatian"));
            Assert.True(Active("dog1"));
            Tapped(3, "QuickRace", 3);
            Assert.True(Active("Dalmatian"));
        }

        [Fact]
        public void HurdleModeHidesEveryRivalAndBoostShowsItsPrompt()
        {
            Tapped(1, "HurdleMode");
            foreach (string rival in new[] { "Dalmatian", "dog1", "Chart", "Dobermann", "Dobermann1" })
            {
                Assert.False(Active(rival));
            }
            // Near x 14.6 a boost shows BoostPrompt for about two seconds.
            RunUntilRiderAt(14.6f);
            Host.Step();
            Assert.True(Active("BoostPrompt"));
            Run(2.1f);
            Assert.False(Active("BoostPrompt"));
        }

        [Fact]
        public void EachPassOfTheLineAddsALapWhileTheRaceIsOn()
        {
            Tapped(1);
            // Crossing x 9.6 counts a lap and logs namePlayer. Moving the rider back to x 8 and
            // crossing again counts a second lap, but once missionComplete is set a crossing adds
            // nothing.
            RunUntilRiderAt(9.6f);
            Host.Step();
            Assert.Equal(1, LapSystem.Lnum);
            Assert.Contains("namePlayer", Host.Logged);
            Rider.position = new Vector3(8, 0.5f, 0);
            RunUntilRiderAt(9.6f);
            Host.Step();
            Assert.Equal(2, LapSystem.Lnum);
            GuiController.missionComplete = true;
            Rider.position = new Vector3(8, 0.5f, 0);
            RunUntilRiderAt(9.6f);
            Host.Step();
            Assert.Equal(2, LapSystem.Lnum);
        }

        [Fact]
        public void PushedCycleSetsOffAfterASecondAndStopsOnReduce()
        {
            Tapped(1);
            Rigidbody rb = Get<Rigidbody>("Player");
            // The started pref reads no until just after one second. Then it becomes yes and the
            // rider begins to move.
            Assert.Equal("no", PlayerPrefs.GetString("started"));
            Run(0.9f);
            Assert.Equal(Vector3.zero, rb.velocity);
            Run(0.2f);
            Assert.Equal("yes", PlayerPrefs.GetString("started"));
            Run(1f);
            Assert.True(rb.velocity.x > 0.5f);
            // Releasing speed and pressing reduce stops the rigidbody at once. It also disables
            // the Main Camera audio until increase speed is pressed again.
            Do("call CycleControl OnMouseUpSpeed", "call CycleControl OnMouseDownReduceSpeed");
            Assert.Equal(Vector3.zero, rb.velocity);
            Run(0.5f);
            Assert.Equal(Vector3.zero, rb.velocity);
            Assert.False(Get<AudioSource>("Main Camera").enabled);
            Do("call CycleControl OnMouseDownIncreseSpeed");
            Assert.True(rb.velocity.x > 0f);
            Assert.True(Get<AudioSource>("Main Camera").enabled);

            // From 12 to 25 the push is speedfrwd / 4 and speedOverThanTwelv a second; above 10,
            // reduce takes speedbkwrd a second off.
            rb.velocity = new Vector3(15, 0, 0);
            // One step at 15 gives 15.03, a push of 0.03 per step. A single reduce call then takes
            // 0.4 off, from 15.03 to 14.63.
            Host.Step();
            Assert.Equal(15.03f, rb.velocity.x, 3);
            Do("call CycleControl OnMouseUpSpeed", "call CycleControl OnMouseDownReduceSpeed");
            Assert.Equal(14.63f, rb.velocity.x, 3);
        }

        [Fact]
        public void RiderRemovesTheStartGateAndTheProbesLog()
        {
            Tapped(1);
            // Opening LogProbe logs its rotation and a 0. By x 3.4 the gate's trigger has logged
            // the rider's name, and once the rider is past x 4.1, Start_Gate is no longer found.
            Do("open LogProbe");
            Assert.Contains("Rotation: 0", Host.Logged);
            Assert.Contains("0", Host.Logged);
            RunUntilRiderAt(3.4f);
            Assert.Contains("other.tra.name: Player", Host.Logged);
            Assert.NotNull(GameObject.Find("Start_Gate"));
            RunUntilRiderAt(4.1f);
            Host.Step();
            Assert.Null(GameObject.Find("Start_Gate"));
        }
    }
}
