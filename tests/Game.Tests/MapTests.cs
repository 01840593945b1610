/*
 * Checks offline earnings, the world map and the unlocking of the new map by editing saved values,
 * entering a map scene and driving pauses, clicks and frames. Offline time is faked by moving a
 * map's saved leave time, kept as DateTime ticks in a string, back by some minutes while the loop
 * is paused, so that resuming finds the player away that long. Unlock progress is faked by setting
 * per-fish keys and read back through the unlock panel on the old map's controller. The theories
 * under the rules heading each pin one rule: the offline formula and cap, network loss, ad
 * doubling, locked paths and ad unlocking.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>Offline earnings, the world map, unlocking the new map; then their rules.</summary>
    public class MapTests : GameTest
    {
        /// <summary>Moves a map's saved leave time back, as if the player had been away that long.</summary>
        static void Away(string key, int minutes)
        {
            // Moves the saved ticks back; 10 minutes is 6,000,000,000 ticks.
            long left = long.Parse(PlayerPrefs.GetString(key));
            PlayerPrefs.SetString(key, (left - TimeSpan.FromMinutes(minutes).Ticks).ToString());
        }

        /// <summary>The player leaves the map (the app is paused), is away that long, and comes back.</summary>
        static void LeaveAndReturn(bool newMap, int minutes)
        {
            // The leave time is moved only between the pause and the resume, so the resume sees
            // the full span away.
            PlayerLoop.Pause(true);
            Away(newMap ? PlayerLevelTimeDB.NewMapDateKey : PlayerLevelTimeDB.OldMapDateKey, minutes);
            PlayerLoop.Pause(false);
            Wait(0.5f);
        }

        /// <summary>
        /// Looked up anew on each use from the old map's controller, so it always refers to the
        /// current scene's panel.
        /// </summary>
        static ControllerUnlockNewMap UnlockPanel { get { return UI_GameController.Instence.m_UnlockNewMapPanel.GetComponent<ControllerUnlockNewMap>(); } }

        /// <summary>Saves the first count unlock fish as caught in earlier rounds.</summary>
        static void Caught(int count)
        {
            // Sets the keys from index 0 to count - 1 of UnlockMapFishCountKey; Caught(8) marks
            // eight fish.
            for (int i = 0; i < count; i++) PlayerPrefs.SetInt(UnlockNewMapSaveDB.UnlockMapFishCountKey[i], 1);
        }

        [Fact]
        public void QuittingAndComingBackTenMinutesLaterPaysTheOfflineCoins()
        {
            // The first start only enters the map and pauses.
            Scenes.Start();
            Click("StartGameBtn");
            Wait(2.5f);
            PlayerLoop.Pause(true);

            // The program is started again, ten minutes later.
            PlayerLoop.Reset();
            // The new start reads the same prefs file and gets the enter flag that the base
            // constructor also sets.
            PlayerPrefs.Path = PrefsFile;
            PlayerAccountDB.SetEnterGame(1);
            Away(PlayerLevelTimeDB.OldMapDateKey, 10);
            Scenes.Start();
            Click("StartGameBtn");
            Wait(2.5f);

            // 10 minutes at offline level 1: 10 x 16.
            Assert.Contains("OffLinePanel/m_AddLineCoinText: +160", Shown());
            // Collecting pays the 160 into the coin total.
            Click("OffLinePanel/ClickCollectBtn");
            Wait(1);
            Assert.Equal(160, PlayerAccountDB.GetAllCoin);
            Assert.Contains("m_CurrentCoinText: 160", Shown());

            // Leaving while offline saves no time, and the time already paid is not paid again.
            Application.internetReachability = NetworkReachability.NotReachable;
            PlayerLoop.Pause(true);
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            PlayerLoop.Pause(false);
            Assert.False(OffLine.Instence.m_OffLinePanel.activeSelf);
        }

        [Fact]
        public void TheWorldMapShowsEachMapAndLoadsTheChosenOne()
        {
            // The new map is unlocked, was left ten minutes ago, and its boss is out.
            PlayerAccountDB.SetTheCoreMapLock();
            // The first-enter flag and a leave time ten minutes ago give the new map's card an
            // offline total, and the boss flags make its boss timer show.
            PlayerAccountDB_NewMap.SetTheCoreMapFirstEnterGame(1);
            PlayerPrefs.SetString(PlayerLevelTimeDB.NewMapDateKey, DateTime.UtcNow.AddMinutes(-10).Ticks.ToString());
            PlayerAccountDB.SetcurrentHaveBoss(1);
            PlayerAccountDB.SetcurrentBossPst(1);
            DayTaskSaveDB.SaveCurrentTime();
            Enter(false);

            Click("ClickGoMapSence");
            Wait(1);
            Assert.Equal("Level_map", SceneManager.GetActiveScene().name);
            var cards = UI_Level_Map.Instence.m_mapItemList;
            // The old map's card shows no earnings panel, and the unlocked new map's card shows
            // its m_lockObj.
            Assert.False(cards[0].m_earnBgObj.activeSelf);
            Assert.True(cards[1].m_lockObj.activeSelf);
            // 10 minutes at the new map's offline level 3: 10 x 25.
            Assert.Equal("250", cards[1].m_offlineCoinText.text);
            Assert.True(cards[1].m_bossObj.activeSelf);
            // The boss timer reads 30m0s, or 29m5Xs once a second has passed.
            Assert.Matches(@"^(30m0s|29m5\ds)$", cards[1].m_bossTimerText.text);

            Click("Map_Item2/ClickBgBtn");
            Wait(3);
            // Scene loads now take 1 s: at 0.9 s the map scene is still active, though the loading
            // text already reads 100%, and 0.5 s later Level_NewMap is active.
            SceneManager.asyncLoadSeconds = 1;
            Click("Map_Item2/Unlocked/ClickEnterBtn");
            Wait(0.9f);
            Assert.Equal("Level_map", SceneManager.GetActiveScene().name);
            Assert.Contains("LoadingPanel/m_rateLoadingText: 100%", Shown());
            Wait(0.5f);

            Assert.Equal("Level_NewMap", SceneManager.GetActiveScene().name);
            // Entering sets the current player position to 1 and removes the loading canvas.
            Assert.Equal(1, PlayerAccountDB.GetcurrentPlayerPst);
            Assert.DoesNotContain("LoadingCanvas", PlayerLoop.Roots().Select(r => r.name));
            Assert.Contains("OffLinePanel/m_AddLineCoinText: +250", Shown());
        }

        [Fact]
        public void TheTenthUnlockFishCaughtOpensTheNewMap()
        {
            // A seasoned player: 400 m deep, a net of 7, nine unlock fish caught, four rounds played.
            PlayerPrefs.SetInt("DepthLevel", 38);
            PlayerPrefs.SetInt("NetLevel", 5);
            // The tutorial is marked done, so no guide stands in the way of the rounds.
            PlayerPrefs.SetInt("FirstGetNewFish", 2);
            PlayerPrefs.SetInt("UnlockNewMapPlayAllGameCount", 4);
            Caught(9);
            Enter(false);
            Click("ClickUnlockMapBtn");
            // The panel shows one fish per caught key, nine here.
            Assert.Equal(9, UnlockPanel.m_AllFishObjList.Count(f => f.activeSelf));
            Click("ClickReturnAndOKBtn");
            // The fourth round of the count.
            PlayRound();
            Click("ClickCollect");
            Wait(3);

            // The fifth round places the last unlock fish; on the way up the player drags the hook under it.
            PlayRound(() =>
            {
                // The tenth unlock fish must be on screen in this round.
                GameObject fish = UnlockNewMapTenFish.Instence.AllFishList[9];
                Assert.True(fish.activeSelf);
                // Waits for the hook's ascent before touching the screen.
                WaitFor(() => BgMove.Instence.isBack);
                Input.mousePosition = new Vector3(540, 960, 0);
                Input.SetMouseButton(true);
                WaitFor(() =>
                {
                    // Each frame the pointer moves sideways by the hook's world distance from the
                    // fish divided by Scenes.PixelSize, steering the hook under the fish until the
                    // catch hides it.
                    Input.mousePosition += new Vector3((fish.transform.position.x - Gou.Instence.transform.position.x) / Scenes.PixelSize, 0, 0);
                    return !fish.activeSelf;
                });
                Input.SetMouseButton(false);
            });
            // The catch saves UnlockMapFish10.
            Assert.Equal(1, PlayerPrefs.GetInt("UnlockMapFish10"));
            Click("ClickCollect");
            Wait(3);

            // After collecting, the unlock panel is open with all ten fish, and the map lock flag
            // is 1.
            Assert.True(UnlockPanel.gameObject.activeSelf);
            Assert.Equal(10, UnlockPanel.m_AllFishObjList.Count(f => f.activeSelf));
            Assert.Equal(1, PlayerAccountDB.GetTheCoreMapLock);
            // Check goes to the world map, from which the new map can now be entered.
            Click("ClickCheckBtn");
            Wait(1);
            Assert.Equal("Level_map", SceneManager.GetActiveScene().name);
            Click("Map_Item2/ClickBgBtn");
            Wait(3);
            Click("Map_Item2/Unlocked/ClickEnterBtn");
            Wait(1);
            Assert.Equal("Level_NewMap", SceneManager.GetActiveScene().name);
        }

        // ---- the rules ----

        /// <summary>Whole minutes away times the offline level's rate; nothing up to 2 minutes; at most 240 minutes; past an int at level 65 (a box or boss prize goes past the shop's 60).</summary>
        [Theory]
        [InlineData(false, 1, 2, 0)]
        [InlineData(false, 1, 3, 48)]
        [InlineData(false, 5, 300, 9120)]
        [InlineData(true, 3, 300, 6000)]
        [InlineData(false, 65, 300, 240L * 9880688)]
        public void OfflineCoinsAreCappedAtFourHours(bool newMap, int level, int minutes, long coins)
        {
            // Rows: 2 minutes at level 1 pay 0; 3 minutes pay 3 x 16 = 48; 300 minutes at level 5
            // are cut to 240 x 38 = 9120; the new map at level 3 pays 240 x 25 = 6000; level 65
            // pays 240 x 9880688 = 2,371,365,120, above int.MaxValue, 2,147,483,647.
            PlayerPrefs.SetInt(newMap ? "TheCoreMapLostLevel" : "LostLevel", level);
            Enter(newMap);
            // The engine's resume call as the map starts changes nothing.
            PlayerLoop.Pause(false);
            LeaveAndReturn(newMap, minutes);
            // The player looks away and back before collecting.
            PlayerLoop.Pause(true);
            PlayerLoop.Pause(false);

            // The offline component differs per map, so it is read through dynamic.
            dynamic offline = newMap ? (MonoBehaviour)OffLine_newMap.Instence : OffLine.Instence;
            Assert.Equal(coins, offline.AddCoinCount);
            // The panel opens only when there is something to pay.
            Assert.Equal(coins > 0, ((GameObject)offline.m_OffLinePanel).activeSelf);
        }

        [Fact]
        public void NoOfflineCoinsWithoutNetwork()
        {
            Enter(false);
            PlayerLoop.Pause(true);
            Away(PlayerLevelTimeDB.OldMapDateKey, 10);
            // The moved leave time is kept so it can be compared after the next pause.
            string left = PlayerPrefs.GetString(PlayerLevelTimeDB.OldMapDateKey);
            Application.internetReachability = NetworkReachability.NotReachable;
            PlayerLoop.Pause(false);
            Wait(0.5f);

            Assert.False(OffLine.Instence.m_OffLinePanel.activeSelf);
            // Without a network, the ads controller's no-network tip opens instead of the panel,
            // and nothing is paid.
            Assert.True(UI_UnityAds.Instance.m_OfflineNoNetWorkTip.activeSelf);
            Assert.Equal(0, PlayerAccountDB.GetAllCoin);
            // Leaving while offline saves no time.
            PlayerLoop.Pause(true);
            Assert.Equal(left, PlayerPrefs.GetString(PlayerLevelTimeDB.OldMapDateKey));
        }

        [Theory]
        [InlineData(false, 320)]
        [InlineData(true, 500)]
        public void AFinishedAdDoublesTheOfflineCoins(bool newMap, long coins)
        {
            // A ready video makes the double-collect work: 10 minutes pay 160 on the old map and
            // 250 on the new one, doubled to 320 and 500.
            ASCSDKInterface.Instance.videoReady = true;
            Enter(newMap);
            LeaveAndReturn(newMap, 10);
            Click("OffLinePanel/ClickCollectDouble");
            Wait(1);

            Assert.Equal(coins, newMap ? PlayerAccountDB_NewMap.GetTheCoreMapAllCoin : PlayerAccountDB.GetAllCoin);
            // After the double payout, the plain collect button is no longer clickable.
            Assert.False(Scenes.Click("OffLinePanel/ClickCollectBtn"));
        }

        [Fact]
        public void ALockedNewMapCannotBeEntered()
        {
            Enter(false);
            Click("ClickGoMapSence");
            Wait(1);
            var card = UI_Level_Map.Instence.m_mapItemList[1];
            // A locked new map's card shows m_unlockObj and hides m_lockObj, the reverse of the
            // unlocked card in the world-map test.
            Assert.True(card.m_unlockObj.activeSelf);
            Assert.False(card.m_lockObj.activeSelf);

            Click("Map_Item2/ClickBgBtn");
            Wait(3);
            // The enter button is not clickable, and the hint button opens m_unlockBgObj instead.
            Assert.False(Scenes.Click("Map_Item2/Unlocked/ClickEnterBtn"));
            Click("Map_Item2/Locked/ClickHintBtn");
            Assert.True(card.m_unlockBgObj.activeSelf);
        }

        [Fact]
        public void TheNewMapOffersNoWayBackToTheOldMapsScene()
        {
            Enter(true);

            // Scenes.Click returns false when no active button has that path.
            Assert.False(Scenes.Click("DragShopBg/ReturnBtn"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheEndedEventsButtonStaysHidden(bool newMap)
        {
            Enter(newMap);

            // The event's remaining days are below zero, and its button is not clickable.
            Assert.True(LimitActivitySaveDB.GetHaveDay() < 0);
            Assert.False(Scenes.Click("ClickChriBtn"));
        }

        /// <summary>Ads are offered from eight unlock fish on, when a video is ready.</summary>
        [Theory]
        [InlineData(7, true, false)]
        [InlineData(8, false, false)]
        [InlineData(8, true, true)]
        public void AdsCanUnlockOnceEightAreCaught(int caught, bool video, bool offered)
        {
            ASCSDKInterface.Instance.videoReady = video;
            Caught(caught);
            Enter(false);
            Click("ClickUnlockMapBtn");

            Assert.Equal(caught, UnlockPanel.m_AllFishObjList.Count(f => f.activeSelf));
            // In these rows ads are offered only with eight fish and a ready video; otherwise the
            // OK object shows, and no row unlocks the map.
            Assert.Equal(offered, UnlockPanel.m_LookAdObj.activeSelf);
            Assert.Equal(!offered, UnlockPanel.m_OkObj.activeSelf);
            Assert.Equal(0, PlayerAccountDB.GetTheCoreMapLock);
        }

        [Fact]
        public void ThreeFinishedAdsUnlockTheNewMapForGood()
        {
            ASCSDKInterface.Instance.videoReady = true;
            Caught(8);
            Enter(false);
            Click("ClickUnlockMapBtn");
            Click("ClickCheckLookAds");
            Click("ClickCheckLookAds");
            // The counter reads 2 / 3 after two ads, and the map stays locked until the third.
            Assert.Equal("2 / 3", UnlockPanel.m_lookAdCountText.text);
            Assert.Equal(0, PlayerAccountDB.GetTheCoreMapLock);
            Click("ClickCheckLookAds");

            Assert.Equal(1, PlayerAccountDB.GetTheCoreMapLock);
            Assert.True(UnlockPanel.m_CheckObj.activeSelf);
            Assert.Equal(10, UnlockPanel.m_AllFishObjList.Count(f => f.activeSelf));
            // Back on the old map, the unlock button is no longer clickable.
            Enter(false);
            Assert.False(Scenes.Click("ClickUnlockMapBtn"));
        }
    }
}
