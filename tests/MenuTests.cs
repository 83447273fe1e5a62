/*
 * Drives the Menu scene through its buttons, shops, rewarded videos, tournament rounds and intro
 * animation. Each test first seeds any PlayerPrefs or static fields that the scene's scripts read,
 * then calls Load. Do sends command strings such as "call Object Script Method", "open", "close",
 * "key" and "down". Run advances game time. The assertions read which objects are active,
 * component values, PlayerPrefs, static script fields and the lines Host.Print collected in
 * Host.Logged. Because PlayerPrefs is cleared only by Host.Reset, values stored before a second
 * Load within one test are still there afterwards.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MenuTests : GameTest
    {
        [Fact]
        public void MainMenuPlayRateExitAndFirstPopUp()
        {
            Load("Menu");
            // Rate and More are expected to print an "Open …" line for their store page;
            // Host.Print adds every printed line to Host.Logged, which is what the two Contains
            // checks search.
            Do("call MainMenu BtnController Play", "call MainMenu BtnController Rate", "call MainMenu BtnController More");
            Assert.True(Active("LevelPanel"));
            Assert.Contains("Open https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME", Host.Logged);
            Assert.Contains("Open https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", Host.Logged);

            // The same test goes on to cover the exit dialog: Escape opens it, "no" closes it, and
            // "yes" after quit sets Host.QuitRequested, which also makes Host.Run stop stepping
            // early.
            Do("key Escape");
            Assert.True(Active("ExitDialog"));
            Do("call MainMenu isExit no");
            Assert.False(Active("ExitDialog"));
            Do("call MainMenu BtnController quit", "call MainMenu isExit yes");
            Assert.True(Host.QuitRequested);

            // Closing the first pop-up is expected to mark FirstTime, grant a starting balance of
            // 1000 coins and show it in the Coins text, all in the same call.
            Do("call MainMenu HidePop1");
            Assert.False(Active("FirstPopUp"));
            Assert.True(Active("SecondPopUp"));
            Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
            Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
            Assert.Equal("1000", Get<Text>("Coins").text);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(8)]
        public void PlayHidesOneLockPerCompletedLevel(int completed)
        {
            PlayerPrefs.SetInt("complete", completed);
            Load("Menu");
            Do("call MainMenu BtnController Play");
            for (int n = 1; n <= 8; n++)
            {
                Assert.Equal(n > completed, Active("Lock" + n));
                Assert.True(Active("Level" + n));
            }
        }

        [Fact]
        public void LevelChoiceNormalModeLoadsTheRiddenRaceAfterTheInterstitial()
        {
            // The interstitial is filled before Load so that the ad is ready when NormalMode asks
            // for it, which the "shown" log line checks.
            InterstitialAd.FillNextLoad();
            Load("Menu");
            Do("call MainMenu LevelSelection 3");
            Assert.Equal(3, PlayerPrefs.GetInt("cLevel"));
            Assert.Equal(3, MainMenu_Script.levelNumber);
            Assert.True(Active("ModeSelection"));
            Assert.False(Active("LevelPanel"));

            Do("call ModeSelection NormalMode");
            Assert.Equal(0, PlayerPrefs.GetInt("Mode"));
            Assert.True(Active("Loading"));
            Assert.Contains("Interstitial ca-app-pub-interstitial shown", Host.Logged);
            // The two runs bracket the loading delay: the scene is still Menu after 2.9 s and is
            // the race after 3.1 s, so the switch is expected between 2.9 s and 3.1 s. Host
            // applies a pending scene only at the end of a Step.
            Run(2.9f);
            Assert.Equal("Menu", Scene);
            Run(0.2f);
            Assert.Equal("_Mountain Game 1", Scene);
        }

        [Fact]
        public void VrModeStoresModeOneAndTiltZero()
        {
            Load("Menu");
            Do("call MainMenu LevelSelection 2", "call ModeSelection VRMode");
            Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
            Assert.Equal(0, PlayerPrefs.GetInt("tilt"));
            Assert.False(Active("ModeSelection"));
            Assert.True(Active("Loading"));
        }

        [Fact]
        public void VrMenuPlaysLevelOneAndExits()
        {
            Load("Menu");
            Do("call VRMenu vrPlay");
            // vrPlay is expected to switch scenes within the Do call itself, with no Run in
            // between.
            Assert.Equal("_Mountain Game 1", Scene);
            Assert.Equal(1, PlayerPrefs.GetInt("cLevel"));
            Assert.Equal(1, MainMenu_Script.levelNumber);
            // One 0.02 s frame is needed before Level1 counts as active; scripts added while Host
            // raises a scene load are only woken at the start of the next Step.
            Run(0.02f);
            Assert.True(Active("Level1"));

            Load("Menu");
            Do("call VRMenu vrExit");
            Assert.True(Host.QuitRequested);
        }

        [Fact]
        public void RaceModesSetModeAndSceneAndOpenTheirPanel()
        {
            Load("Menu");
            Do("open SelectMode", "call SelectMode QuickRace");
            Assert.Equal("QuickRace", LevelSelection_Script.modeSelection);
            Assert.Equal("_Mountain Game 1", LevelSelection_Script.loadedLevelName);
            Assert.True(Active("Loading"));
            Assert.False(Active("SelectMode"));
            // After 3.2 s the quick race has loaded. Holding RaceButton for 12 s more is then
            // expected to finish the race, store one completed level and show the completion
            // panel.
            Run(3.2f);
            Assert.True(Active("Level1"));
            Run(3f);
            Do("down RaceButton");
            Run(12f);
            Assert.Equal(1, PlayerPrefs.GetInt("complete"));
            Assert.True(Active("LevelCompletePanel"));

            // Each mode is checked after a fresh Load, so the panels opened by the previous mode
            // do not carry over.
            Load("Menu");
            Do("open SelectMode", "call SelectMode HurdleMode");
            Assert.Equal("HurdleMode", LevelSelection_Script.modeSelection);
            Assert.True(Active("Loading"));

            Load("Menu");
            // Level mode differs from the two race modes: it opens LevelPanel instead of starting
            // the Loading screen.
            Do("open SelectMode", "call SelectMode LevelMode");
            Assert.Equal("Level", LevelSelection_Script.modeSelection);
            Assert.True(Active("LevelPanel"));
            Assert.False(Active("Loading"));

            // Opening the tournament is expected to set GO1 to 1, and TourniBack returns to
            // SelectMode. Back from SelectMode leads to the rider shop and showroom, not to the
            // main menu.
            Do("open SelectMode", "call SelectMode Tournament");
            Assert.True(Active("Tournament"));
            Assert.Equal(1, PlayerPrefs.GetInt("GO1"));
            Do("call SelectMode TourniBack");
            Assert.False(Active("Tournament"));
            Assert.True(Active("SelectMode"));
            Do("open Selection", "call SelectMode Back");
            Assert.True(Active("PlayerSelection"));
            Assert.True(Active("Showroom"));
            Assert.False(Active("SelectMode"));
        }

        [Theory]
        [InlineData(0, "Round1")]
        [InlineData(3, "Quater Final")]
        [InlineData(5, "Final")]
        public void OnlyTheSavedRoundIsOpen(int saved, string open)
        {
            PlayerPrefs.SetInt("round", saved);
            Load("Menu");
            Do("open Tournament");
            foreach (string round in new[] { "Round1", "Round2", "Quater Final", "Semi Final", "Final" })
            {
                Assert.Equal(round == open, Get<Button>(round).interactable);
                Assert.Equal(round == open, Get<Animator>(round).enabled);
            }
        }

        [Fact]
        public void ARoundStoresItsNumberAndLoadsTheTappedRace()
        {
            Load("Menu");
            // SemiFinal stores 4, and tapping Round1 afterwards overwrites it with 1, so the
            // stored round follows the last tap rather than the highest.
            Do("open Tournament", "call Tournament SemiFinal");
            Assert.Equal(4, PlayerPrefs.GetInt("round"));
            Do("open SelectMode", "call SelectMode Tournament", "call Tournament Round1");
            Assert.Equal(1, PlayerPrefs.GetInt("round"));
            Run(3.1f);
            Assert.Equal("_Mountain Game", Scene);
            Assert.True(Active("midObj1"));
            Assert.True(Active("collegeEnd"));
            // Steps one frame at a time, up to 3000 Steps (60 s of game time), until
            // GuiController.missionComplete is set. Winning round 1 is then expected to advance
            // the saved round to 2.
            for (int i = 0; i < 3000 && !GuiController.missionComplete; i++)
            {
                Host.Step();
            }
            Assert.True(Active("MissionCompletePanel"));
            Assert.Equal(2, PlayerPrefs.GetInt("round"));
        }

        [Fact]
        public void RiderShopShowsBuysAndPlays()
        {
            Load("Menu");
            Do("open Selection");
            Assert.True(Active("PlayerSelection"));
            Assert.False(Active("BikeSelection"));
            GameObject riders = Find("PlayerSelection");
            Text heading = riders.transform.Find("Heading").GetComponent<Text>();

            // The shop opens on the first rider. Next shows Rider 2, whose price text is
            // "Price:1000$ " with a trailing space, exactly as compared.
            Do("call PlayerSelection BtnController Next");
            Assert.Equal("Rider 2", heading.text);
            Assert.Equal("Price:1000$ ", riders.transform.Find("Price").GetComponent<Text>().text);

            // With the starting balance of 0 coins the purchase fails. The shop is hidden behind
            // BuyFailed until buyBack brings it back.
            Do("call PlayerSelection BtnController Buy");
            Assert.True(Active("BuyFailed"));
            Assert.False(Active("PlayerSelection"));
            Do("call PlayerSelection BtnController buyBack");
            Assert.True(Active("PlayerSelection"));

            // With 1500 coins the 1000-coin rider can be bought: Yes leaves 500 coins, sets
            // isBIKE1Purchased to 1, hides RiderLock1 and swaps the Buy button for Play.
            PlayerPrefs.SetInt("TotalCoins", 1500);
            Do("call PlayerSelection BtnController Buy");
            Assert.True(Active("BuyPopUp"));
            Assert.Equal(1000, buyPopUP.BIKECost);
            Do("call BuyPopUp BtnController Yes", "open PlayerSelection");
            Assert.Equal(500, PlayerPrefs.GetInt("TotalCoins"));
            Assert.Equal(1, PlayerPrefs.GetInt("isBIKE1Purchased"));
            Assert.False(Active("RiderLock1"));
            Assert.True(riders.transform.Find("Play").gameObject.activeSelf);
            Assert.False(riders.transform.Find("Buy").gameObject.activeSelf);

            // Play is expected to wait on a delay: SelectMode is still hidden after 0.9 s. It only
            // appears 0.2 s after the shop is closed.
            Do("call PlayerSelection BtnController Play");
            Run(0.9f);
            Assert.False(Active("SelectMode"));
            Do("close PlayerSelection");
            Run(0.2f);
            Assert.True(Active("SelectMode"));
            Assert.False(Active("PlayerSelection"));

            Do("open PlayerSelection", "call PlayerSelection BtnController Back");
            Assert.True(Active("Menu"));
            Assert.False(Active("PlayerSelection"));
        }

        [Fact]
        public void RiderShopWrapsAroundAndPricesEachRider()
        {
            Load("Menu");
            // The index wraps both ways: Previous from the first rider goes to index 3 (the fourth
            // model), and Next from 3 goes back to 0.
            Do("open Selection", "call PlayerSelection BtnController Previous");
            Assert.Equal(3, PlayerSelection_Script.BIKEIndex);
            Assert.True(Active("RiderModel4"));
            Assert.False(Active("RiderModel1"));
            Do("call PlayerSelection BtnController Next");
            Assert.Equal(0, PlayerSelection_Script.BIKEIndex);

            // Side button 3 selects a rider priced at 3000. A balance of 2999 fails, and exactly
            // 3000 opens the buy pop-up, so a price equal to the balance is enough.
            PlayerPrefs.SetInt("TotalCoins", 2999);
            Do("call PlayerSelection BtnControllerForSideBtn Btn3", "call PlayerSelection BtnController Buy");
            Assert.True(Active("BuyFailed"));
            Do("close BuyFailed", "open PlayerSelection");
            PlayerPrefs.SetInt("TotalCoins", 3000);
            Do("call PlayerSelection BtnController Buy");
            Assert.True(Active("BuyPopUp"));
            Assert.Equal(3000, buyPopUP.BIKECost);
        }

        [Fact]
        public void BikeShopShowsBuysAndOpensTheScenes()
        {
            // Setting the static PlayerData.menuProperty to 1 before Load makes Selection open the
            // bike shop instead of the rider shop.
            PlayerData.menuProperty = 1;
            PlayerPrefs.SetInt("TotalCoins", 2500);
            Load("Menu");
            Do("open Selection");
            Assert.True(Active("BikeSelection"));
            Assert.False(Active("PlayerSelection"));
            GameObject bikes = Find("BikeSelection");

            // The second bike's speed slider is expected at exactly 0.488, and its WatchVideo
            // button is shown.
            Do("call BikeSelection BtnController Next");
            Assert.Equal("Air Wave 900", bikes.transform.Find("Heading").GetComponent<Text>().text);
            Assert.Equal(0.488f, bikes.transform.Find("Speed").GetComponent<Slider>().value);
            Assert.True(Active("WatchVideo"));

            // Buying the 2000 bike from 2500 coins leaves 500 and shows Congrats while the shop
            // stays open. The next bike then fails with those 500 coins.
            Do("call BikeSelection BtnController Buy");
            Assert.True(Active("BuyPopUpCycle"));
            Assert.Equal(2000, buyPopUP.BIKECost);
            Do("call BuyPopUpCycle BtnController YesCycle");
            Assert.Equal(500, PlayerPrefs.GetInt("TotalCoins"));
            Assert.Equal(1, PlayerPrefs.GetInt("isCycle1Purchased"));
            Assert.True(Active("Congrats"));
            Assert.True(Active("BikeSelection"));
            Assert.True(bikes.transform.Find("Play").gameObject.activeSelf);

            Do("call BikeSelection BtnController Next", "call BikeSelection BtnController Buy");
            Assert.True(Active("BuyFailedCycle"));
            // After Play and 1.1 s the scene chooser appears. Scene2Clicked stores 2 under
            // "Secene", and each chooser button opens its own level panel.
            Do("close BuyFailedCycle", "open BikeSelection", "call BikeSelection BtnController Play");
            Run(1.1f);
            Assert.True(Active("SceneSelection"));
            Do("call SceneSelection Scene2Clicked");
            Assert.True(Active("LevelPanel2"));
            Assert.Equal(2, PlayerPrefs.GetInt("Secene"));
            Do("open SceneSelection", "call SceneSelection Scene1Clicked");
            Assert.True(Active("LevelPanel"));
            Do("open SceneSelection", "call SceneSelection BackPressed");
            Assert.True(Active("BikeSelection"));

            // Back from the bike shop is expected to return to the menu and set the rider
            // Animator's Acrobat_02 flag.
            Do("call BikeSelection BtnController Back");
            Assert.True(Active("Menu"));
            Assert.True(Get<Animator>("Rider").GetBool("Acrobat_02"));
        }

        [Fact]
        public void BikeShopWrapsAroundAndTheNoButtonReturns()
        {
            PlayerData.menuProperty = 1;
            PlayerPrefs.SetInt("TotalCoins", 5000);
            Load("Menu");
            // Previous from the first bike wraps to index 3 and Next wraps back to 0. On the first
            // bike, Previous and WatchVideo are hidden.
            Do("open Selection", "call BikeSelection BtnController Previous");
            Assert.Equal(3, BikeSelectionScript.BycycleIndex);
            Assert.True(Active("BikeModel4"));
            Do("call BikeSelection BtnController Next");
            Assert.Equal(0, BikeSelectionScript.BycycleIndex);
            Assert.False(Active("Previous"));
            Assert.False(Active("WatchVideo"));

            // Side button 4 selects the 5000 bike. No closes the pop-up without charging, so the
            // 5000 coins stay.
            Do("call BikeSelection BtnControllerForSideBtn Btn4", "call BikeSelection BtnController Buy");
            Assert.Equal(5000, buyPopUP.BIKECost);
            Do("call BuyPopUpCycle BtnController No");
            Assert.False(Active("BuyPopUpCycle"));
            Assert.True(Active("BikeSelection"));
            Assert.Equal(5000, PlayerPrefs.GetInt("TotalCoins"));
        }

        [Fact]
        public void RewardedVideoWithNoAdShowsTheFailBanner()
        {
            Load("Menu");
            // With no rewarded ad made ready, Yes shows the Failvideo banner at scale 0.6. After 1
            // s the banner has shrunk back to 0, and no coins are paid.
            Do("call VideoAd BringPopUp");
            Assert.True(Active("VideoPopUp"));
            Do("call VideoAd Yes");
            Assert.False(Active("VideoPopUp"));
            Assert.Equal(0.6f, Find("Failvideo").transform.localScale.x);
            Run(1f);
            Assert.Equal(0f, Find("Failvideo").transform.localScale.x);
            Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
            Do("call VideoAd BringPopUp", "call VideoAd No");
            Assert.False(Active("VideoPopUp"));
        }

        [Theory]
        [InlineData(ShowResult.Finished, 100)]
        [InlineData(ShowResult.Skipped, 0)]
        public void OnlyAFinishedVideoPays(ShowResult result, int coins)
        {
            Load("Menu");
            Advertisement.MakeReady(result);
            Do("call VideoAd VideoAd");
            Assert.Equal(coins, PlayerPrefs.GetInt("TotalCoins"));
            Assert.Equal(coins > 0 ? 0.6f : 0f, Find("Congratulations").transform.localScale.x);
            Assert.Equal(0f, Find("Failvideo").transform.localScale.x);
        }

        [Fact]
        public void AFinishedBikeVideoUnlocksTheSelectedBike()
        {
            PlayerData.menuProperty = 1;
            Load("Menu");
            // Side button 3 selects the bike stored as index 2. A finished video is expected to
            // mark isCycle2Purchased, make it the PlayerBike and show Play.
            Do("open Selection", "call BikeSelection BtnControllerForSideBtn Btn3");
            Advertisement.MakeReady(ShowResult.Finished);
            Do("call VideoAd SimpleVedioBike");
            Assert.Equal(1, PlayerPrefs.GetInt("isCycle2Purchased"));
            Assert.Equal(2, PlayerPrefs.GetInt("PlayerBike"));
            Assert.True(Find("BikeSelection").transform.Find("Play").gameObject.activeSelf);
        }

        [Fact]
        public void ControlsStoreTiltOrSwapAndMarkTheirButton()
        {
            Load("Menu");
            // A first Load with empty PlayerPrefs is expected to store tilt as 1 already.
            Assert.Equal(1, PlayerPrefs.GetInt("tilt"));
            Do("call Controls ControlOpen");
            Assert.True(Active("ControlPanel"));
            // Tilt stores 0 and shows the first child (the mark) of Tilt while hiding Swap's. The
            // second Load keeps that 0, and Swap then stores 1 and moves the mark.
            Do("call Controls tilt");
            Assert.Equal(0, PlayerPrefs.GetInt("tilt"));
            Assert.True(Find("Tilt").transform.GetChild(0).gameObject.activeSelf);
            Assert.False(Find("Swap").transform.GetChild(0).gameObject.activeSelf);
            Load("Menu");
            Assert.Equal(0, PlayerPrefs.GetInt("tilt"));
            Do("call Controls swap");
            Assert.Equal(1, PlayerPrefs.GetInt("tilt"));
            Assert.False(Find("Tilt").transform.GetChild(0).gameObject.activeSelf);
            Assert.True(Find("Swap").transform.GetChild(0).gameObject.activeSelf);
            Do("call Controls Back");
            Assert.False(Active("ControlPanel"));
        }

        [Fact]
        public void IntroAnimatesLettersLogoBackgroundAndCycle()
        {
            Load("Menu");
            // The intro is checked at two moments: IntroCycle is still hidden after 2.5 s. By 5.5
            // s the letters, logo and background have reached their end values, compared to 3
            // decimal places, and IntroCycle and Particles3 are shown.
            Run(2.5f);
            Assert.False(Active("IntroCycle"));
            Run(3f);
            Assert.Equal(5f, Find("T").transform.localPosition.y, 3);
            Assert.Equal(-40f, Find("M").transform.localPosition.x, 3);
            Assert.Equal(10f, Find("B").transform.localPosition.x, 3);
            Assert.Equal(3f, Find("Logo").transform.localScale.x, 3);
            Assert.Equal(new Vector3(-300, 250, 0), Find("Logo").transform.localPosition);
            Assert.Equal(0f, Get<Image>("IntroBackground").color.a, 3);
            Assert.True(Active("IntroCycle"));
            Assert.True(Active("Particles3"));
        }
    }
}
