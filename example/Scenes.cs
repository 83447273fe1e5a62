// The three scenes as the game loads them by name. Each is built when SceneManager.sceneLoaded
// says it was loaded: the plainest objects the scripts look up or are handed, blank for art.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static ExampleHost.Kit;

namespace ExampleHost
{
    public static partial class Scenes
    {
        static bool registered;

        public static void Register()
        {
            if (!registered)
            {
                registered = true;
                SceneManager.sceneLoaded += Build;
            }
        }

        static void Build(Scene scene, LoadSceneMode mode)
        {
            switch (scene.name)
            {
                case "Menu":
                    Menu();
                    break;
                case "_Mountain Game 1":
                    RiddenRace();
                    break;
                case "_Mountain Game":
                    TappedRace();
                    break;
                default:
                    Debug.Log("No scene " + scene.name);
                    return;
            }
            FillUnset();
        }

        static SoundManager Sound()
        {
            GameObject go = Obj("SoundManager");
            go.AddComponent<AudioSource>();
            SoundManager sound = go.AddComponent<SoundManager>();
            sound.btnSound = new AudioClip { name = "button" };
            sound.grassSound = new AudioClip { name = "grass" };
            sound.dirtSound = new AudioClip { name = "dirt" };
            sound.CrashSound = new AudioClip { name = "crash" };
            return sound;
        }

        /// <summary>The inactive loading screen, with the interstitial it asks for.</summary>
        static GameObject LoadingScreen()
        {
            AdsManager ads = Obj<AdsManager>("AdsManager");
            ads.id = "ca-app-pub-interstitial";
            Loading loading = Obj<Loading>("Loading", null, false);
            loading.ad = ads;
            return loading.gameObject;
        }

        static void Menu()
        {
            Sound();
            GameObject loading = LoadingScreen();
            GameObject canvas = Obj("Canvas");

            Animator showcase = Obj<Animator>("Rider");
            showcase.tag = "Player";
            Cycle_rotation turning = Obj<Cycle_rotation>("Turntable");
            turning.DogFinalPosition = showcase.gameObject;

            GameObject menu = Obj("Menu", canvas);
            MainMenu_Script main = Obj<MainMenu_Script>("MainMenu");
            main.loading = loading;
            main.Menu = menu;
            main.player = showcase.gameObject;
            main.CoinsText = Label("Coins", menu, "0");
            main.pop1 = Obj("FirstPopUp", canvas);
            main.pop2 = Obj("SecondPopUp", canvas, false);
            main.title = Obj("Title", menu);
            main.ExitDailogBox = Obj("ExitDialog", canvas, false);
            main.LevelSelectionPnl = Obj("LevelPanel", canvas, false);
            GameObject levels = Obj("Levels", main.LevelSelectionPnl);
            Many("Level", 8, levels);
            Many("Lock", 8, levels);

            ModeSelection modes = Obj<ModeSelection>("ModeSelection", canvas, false);
            modes.loadingObj = loading;
            main.ModeSelection = modes.gameObject;

            VRMainMenu vr = Obj<VRMainMenu>("VRMenu");
            vr.loading = loading;

            GameObject selection = Obj("Selection", canvas, false);
            GameObject showroom = Obj("Showroom", selection);
            GameObject riders = Obj("PlayerSelection", selection, false);
            GameObject bikes = Obj("BikeSelection", selection, false);
            MenuController menuController = selection.AddComponent<MenuController>();
            menuController.MenuPanel = menu;
            menuController.PlayerSelection = riders;
            menuController.BikeSelection = bikes;

            GameObject selectMode = Obj("SelectMode", canvas, false);
            GameObject tournament = Obj("Tournament", canvas, false);
            foreach (string round in new[] { "Round1", "Round2", "Quater Final", "Semi Final", "Final" })
            {
                GameObject button = Obj(round, tournament);
                button.AddComponent<Button>();
                button.AddComponent<Animator>();
            }
            tournament.AddComponent<Tournament_Rounds>().loading = loading;

            LevelSelection_Script modePanel = selectMode.AddComponent<LevelSelection_Script>();
            modePanel.loading = loading;
            modePanel.levelSelect = main.LevelSelectionPnl;
            modePanel.menuObj = menu;
            modePanel.Tourni = tournament;
            modePanel.DogSelection = riders;
            modePanel.SelectMode = selectMode;
            modePanel.selectionbikes = showroom;

            GameObject congrats = Obj("Congrats", canvas, false);
            buyPopUP riderPopUp = Obj<buyPopUP>("BuyPopUp", canvas, false);
            riderPopUp.dogSelection = riders;
            riderPopUp.dogSelectionCycle = riders;
            riderPopUp.congrats = congrats;
            buyPopUP bikePopUp = Obj<buyPopUP>("BuyPopUpCycle", canvas, false);
            bikePopUp.dogSelection = bikes;
            bikePopUp.dogSelectionCycle = bikes;
            bikePopUp.congrats = congrats;

            PlayerSelection_Script riderShop = riders.AddComponent<PlayerSelection_Script>();
            riderShop.LockForPlayer = Many("RiderLock", 3, riders);
            riderShop.buyButton = Obj("Buy", riders);
            riderShop.playButton = Obj("Play", riders);
            riderShop.AnotherGameObj = showcase.gameObject;
            riderShop.buyPopUpSuccess = riderPopUp.gameObject;
            riderShop.buyPopUpFailed = Obj("BuyFailed", canvas, false);
            riderShop.levelSelection = selectMode;
            riderShop.BIKEMeshObjs = Many("RiderModel", 4, showroom);
            riderShop.selectionbikes = showroom;
            riderShop.Menu = menu;
            riderShop.BIKEPriceDisplayText = Label("Price", riders);
            riderShop.headingText = Label("Heading", riders);
            riderShop.totalScore = Label("Coins", riders);
            riderShop.infoText = Label("Info", riders);
            riderShop.PlayerSelection = riders;
            riderShop.BikeSelection = bikes;
            riderShop.shirtButtonLocked = ShopButtons("RiderLocked", riders);
            riderShop.shirtButtonUnlocked = ShopButtons("RiderButton", riders);
            riderShop.shirtSelected = Sprites("riderSelected", 4);
            riderShop.shirtSpriteLockedNormal = Sprites("riderLocked", 4);
            riderShop.shirtSpriteUnlockedNormal = Sprites("rider", 4);

            SceneSelection scenes = Obj<SceneSelection>("SceneSelection", canvas, false);
            scenes.firstSceneLevels = main.LevelSelectionPnl;
            scenes.secondSceneLevels = Obj("LevelPanel2", canvas, false);
            scenes.CycleSelection = bikes;

            BikeSelectionScript bikeShop = bikes.AddComponent<BikeSelectionScript>();
            bikeShop.buyButton = Obj("Buy", bikes);
            bikeShop.watchVideo = Obj("WatchVideo", bikes);
            bikeShop.playButton = Obj("Play", bikes);
            bikeShop.buyPopUpSuccess = bikePopUp.gameObject;
            bikeShop.buyPopUpFailed = Obj("BuyFailedCycle", canvas, false);
            bikeShop.levelSelection = selectMode;
            bikeShop.selectionbikes = showroom;
            bikeShop.Menu = menu;
            bikeShop.BIKEPriceDisplayText = Label("Price", bikes);
            bikeShop.headingText = Label("Heading", bikes);
            bikeShop.totalScore = Label("Coins", bikes);
            bikeShop.infoText = Label("Info", bikes);
            bikeShop.PlayerSelection = riders;
            bikeShop.BikeSelection = bikes;
            bikeShop.sceneSelection = scenes.gameObject;
            bikeShop.MainMenuBike = Obj("MenuBike", menu);
            bikeShop.slider1 = Obj<Slider>("Speed", bikes);
            bikeShop.slider2 = Obj<Slider>("Grip", bikes);
            bikeShop.slider3 = Obj<Slider>("Control", bikes);
            bikeShop.bicyclesArray = Many("BikeModel", 4, showroom);
            bikeShop.btnNext = Obj("Next", bikes);
            bikeShop.btnPrev = Obj("Previous", bikes);
            bikeShop.backGroundPlane = Obj("Background", canvas);
            main.backGroundPlane = bikeShop.backGroundPlane;
            main.selectionbikes = showroom;

            ControllSelection controls = Obj<ControllSelection>("Controls", canvas);
            controls.ControlPanel = Obj("ControlPanel", canvas, false);
            controls.buttons = new[] { Obj<Image>("Tilt", controls.ControlPanel), Obj<Image>("Swap", controls.ControlPanel) };
            Obj("Mark", controls.buttons[0].gameObject);
            Obj("Mark", controls.buttons[1].gameObject);

            MenuAnimation intro = Obj<MenuAnimation>("Intro", canvas);
            intro.bgImage = Obj<Image>("IntroBackground", intro.gameObject);
            intro.T = Obj<Image>("T", intro.gameObject);
            intro.M = Obj<Image>("M", intro.gameObject);
            intro.B = Obj<Image>("B", intro.gameObject);
            intro.Scaleable = Obj("Logo", intro.gameObject);
            intro.CycleObj = Obj("IntroCycle", intro.gameObject, false);
            intro.partical = Many("Particles", 3, intro.gameObject, false);

            VideoAd_Script video = Obj<VideoAd_Script>("VideoAd", canvas);
            video.Popup = Obj("VideoPopUp", canvas, false);
            video.bikeSelection = bikes;
            video.playerSecletion = riders;
            video.buy = bikeShop.buyButton;
            video.watchVideo = bikeShop.watchVideo;
            video.popupoff = video.Popup;
            foreach (string banner in new[] { "Failvideo", "Congratulations" })
            {
                GameObject b = new GameObject(banner, typeof(RectTransform));
                b.transform.SetParent(canvas.transform, false);
                b.transform.localScale = Vector3.zero;
            }
        }

        static GameObject[] ShopButtons(string prefix, GameObject parent)
        {
            GameObject[] buttons = Many(prefix, 4, parent);
            foreach (GameObject b in buttons)
            {
                b.AddComponent<Image>();
            }
            return buttons;
        }
    }
}
