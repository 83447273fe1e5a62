using System;
using System.Linq;
using ExampleHost;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Each test starts from a fresh install: no objects, no PlayerPrefs, the game's statics as a
    /// new process has them; scenes are the example's, loaded by name.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected GameTest()
        {
            Scenes.Register();
            Host.Output = null;
            Host.Reset();
            Time.timeScale = 1;
            UnityEngine.Random.InitState(7);
            MainMenu_Script.levelNumber = 1;
            LevelSelection_Script.modeSelection = null;
            LevelSelection_Script.loadedLevelName = null;
            PlayerSelection_Script.BIKEIndex = 0;
            BikeSelectionScript.BycycleIndex = 0;
            PlayerData.menuProperty = 0;
            BikeCamera.airTime = 0;
            LapSystem.Lnum = 0;
            BombDisposeTimer.activationTime = 0;
            typeof(StoreData).GetField("storeData", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
        }

        public void Dispose()
        {
            Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
        }

        /// <summary>Loads a scene as the game does and runs its first frame.</summary>
        protected static void Load(string scene)
        {
            SceneManager.LoadScene(scene);
            Host.Step();
            Host.Step();
        }

        protected static void Do(params string[] commands)
        {
            foreach (string command in commands)
            {
                Program.Command(command);
            }
        }

        protected static void Run(float seconds)
        {
            Host.Run(seconds);
        }

        /// <summary>An object of the scene by name, active or not.</summary>
        protected static GameObject Find(string name)
        {
            return Host.Objects.First(o => o.name == name);
        }

        protected static T Get<T>(string name)
        {
            return Find(name).GetComponent<T>();
        }

        protected static bool Active(string name)
        {
            return Find(name).activeInHierarchy;
        }

        protected static string Scene
        {
            get { return SceneManager.GetActiveScene().name; }
        }
    }
}
