// What every test starts from: an empty scene, empty saved data, no ad ready, a fixed random seed;
// and what each ends with: no script threw.
using System;
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public abstract class GameTest : IDisposable
    {
        protected static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Environment.ProcessId + ".json");

        protected GameTest()
        {
            PlayerLoop.Reset();
            Time.deltaTime = 0.02f;
            PlayerPrefs.Path = PrefsFile;
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
            UnityEngine.Random.InitState(7);
            ASCSDKInterface.Instance = new ASCSDKInterface();
            SystemCommonEvent.Instance = new SystemCommonEvent();
            GameConTask.Instence = new GameConTask();
            // The maps' enter flags live only in memory: a new start of the program has them at 1.
            PlayerAccountDB.SetEnterGame(1);
            PlayerAccountDB_NewMap.SetTheCoreMapEnterGame(1);
            Analytics.AnalyticsService.events.Clear();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            // No finger left on the screen by the last test.
            Input.SetMouseButton(false);
            Debug.exceptions.Clear();
            Scenes.Register();
        }

        public void Dispose()
        {
            Assert.Empty(Debug.exceptions);
        }

        protected static void Load(string scene)
        {
            SceneManager.LoadScene(scene);
            PlayerLoop.Frame();
        }

        protected static void Click(string button)
        {
            Assert.True(Scenes.Click(button), "no active button " + button);
        }

        protected static void Wait(float seconds)
        {
            PlayerLoop.Run(seconds);
        }

        /// <summary>Runs frames until done holds, at most seconds long.</summary>
        protected static void WaitFor(Func<bool> done, float seconds = 30)
        {
            for (float t = 0; !done(); t += 0.1f)
            {
                Assert.True(t < seconds, "timed out");
                Wait(0.1f);
            }
        }

        /// <summary>The power bar started and stopped: the round begins.</summary>
        protected static void Cast()
        {
            Click("ClickEnegy");
            Wait(0.5f);
            Click("ClickEnegy");
        }

        /// <summary>Enters the old map, or the new one unlocked.</summary>
        protected static void Enter(bool newMap)
        {
            if (newMap)
            {
                PlayerAccountDB.SetcurrentPlayerPst(1);
                PlayerAccountDB.SetTheCoreMapLock();
            }
            Load(newMap ? "Level_NewMap" : "Level_Shop");
            Wait(0.5f);
        }

        protected static dynamic Ui(bool newMap) { return newMap ? (object)UI_GameController_NewMap.Instence : UI_GameController.Instence; }

        /// <summary>Plays a round on the old map to its result screen, past the new-species photos; during: what the player does after the cast.</summary>
        protected static void PlayRound(Action during = null)
        {
            Cast();
            if (during != null) during();
            ToResult(false);
        }

        /// <summary>Waits for the result panel, looking through the new-species photos on the way.</summary>
        protected static void ToResult(bool newMap)
        {
            GameObject over = Ui(newMap).m_OverPanel, photo = Ui(newMap).m_PicturePanel;
            WaitFor(() => over.activeSelf || photo.activeSelf);
            while (photo.activeSelf) Click("ClickContinueBtn");
            WaitFor(() => over.activeSelf);
        }

        protected static string Shown()
        {
            return Scenes.Show();
        }
    }
}
