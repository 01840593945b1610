/*
 * Runs a session from the title scene through one collected round, and also runs the host
 * program's console loop. The first test follows the scenes Level_01, then MainScene, then
 * Level_Shop after the splash's wait. The second feeds commands through redirected console
 * streams, then reads back the echoed output and the flags the commands set.
 */
using System;
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start of a player's session: title, splash, the map, one round, the saved total; the host's commands.</summary>
    public class StartTests : GameTest
    {
        [Fact]
        public void TitleStartsTheOldMapAndARoundEarnsCoinsThatAreSaved()
        {
            Scenes.Start();
            Assert.Equal("Level_01", SceneManager.GetActiveScene().name);
            Click("StartGameBtn");
            Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
            Wait(2.5f);
            Assert.Equal("Level_Shop", SceneManager.GetActiveScene().name);

            PlayRound();
            long earned = PlayerAccountDB.GetCurrentCoin;
            Assert.True(earned > 0);
            Click("ClickCollect");
            Wait(3);

            Assert.Equal(earned, PlayerAccountDB.GetAllCoin);
            Assert.Contains("m_CurrentCoinText: " + earned, Shown());
        }

        [Fact]
        public void ThePlayerTurnsAdsAndTheNetworkOnAndOff()
        {
            var output = new StringWriter();
            Console.SetIn(new StringReader("ads on\nnetwork off\nquit\n"));
            Console.SetOut(output);
            // Each command except quit is echoed on its own line, and ads on sets both the video
            // flag and the interstitial flag.
            Program.Main(new[] { "--prefs", PrefsFile });

            Assert.Equal("ads on" + Environment.NewLine + "network off" + Environment.NewLine, output.ToString());
            Assert.True(ASCSDKInterface.Instance.GetVideoFlag() && ASCSDKInterface.Instance.GetIntersFlag());
            Assert.Equal(NetworkReachability.NotReachable, Application.internetReachability);
        }
    }
}
