/*
 * Exercises the task panel on both maps: level tasks that open one after another, three daily
 * tasks a day, and tiered achievements. Helpers write the day's tasks under a chosen date, press
 * an item's claim button and then the dialog's, and probe buttons with Host.Scenes.Click, whose
 * false result means the press did not go through. Each test saves progress before Enter loads the
 * map, then plays rounds or presses buttons, then checks the saved counters, the right map's coins
 * and the panel's texts.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Level tasks, daily tasks and achievements, in the task panel of the maps.</summary>
    public class TaskTests : GameTest
    {
        /// <summary>
        /// Formats a date as yyyyMMdd, the form DayTaskDate holds; a daysBack of 1 gives yesterday,
        /// which makes the map roll new daily tasks on entry.
        /// </summary>
        static string Today(int daysBack = 0)
        {
            return DateTime.Now.AddDays(-daysBack).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }

        /// <summary>The day's three tasks as rolled earlier today, with the day's reward base.</summary>
        static void DayTasks(int first, int second, int third, long rewardBase, int daysBack = 0)
        {
            // With today's date the map keeps these three ids and their progress instead of
            // rolling new ones, as the new-day test checks.
            PlayerPrefs.SetString("DayTaskDate", Today(daysBack));
            DayTaskSaveDB.SetFirstDayTaskId(first);
            DayTaskSaveDB.SetDaySecoedTaskId(second);
            DayTaskSaveDB.SetDayThreeTaskId(third);
            // A daily task pays half this base, so 1000 gives the 500 that the claims below
            // expect.
            DayTaskSaveDB.SetDayTaskICoin(rewardBase);
        }

        static void OpenTasks()
        {
            Click("ClickTaskBtn");
            Wait(0.5f);
        }

        /// <summary>The item's claim button, then the claim dialog's.</summary>
        static void Claim(string item)
        {
            // Daily tasks and achievements pay through two presses, the item's button and then the
            // dialog's; level tasks pay on their own button with no dialog.
            Click(item + "/CanGet/ClickGetAwardBtn");
            Click("ClickGotAward");
            Wait(1);
        }

        static bool CanClaim(string item)
        {
            // Returns whether the press went through without failing the test, so false shows that
            // the claim is not on offer.
            return Host.Scenes.Click(item + "/CanGet/ClickGetAwardBtn");
        }

        static void Collect()
        {
            Click("ClickCollect");
            Wait(3);
        }

        // ---- the jobs ----

        [Fact]
        public void LevelTaskCountsTheCatchAndIsClaimedOnceThenTheNextOpens()
        {
            PlayerPrefs.SetInt("FirstGetNewFish", 2);
            Enter(false);
            // Plays rounds until the first level task is finished, that is until GetFinishTaskId
            // leaves 0; needing more than five rounds fails the test.
            for (int round = 0; PlayerAccountDB.GetFinishTaskId == 0; round++)
            {
                Assert.True(round < 5);
                PlayRound();
                Collect();
            }
            // The task is finished but not yet claimed, so TaskGot is still 0.
            Assert.Equal(0, PlayerAccountDB.GetTaskGot);

            OpenTasks();
            Assert.Contains("cell_1/m_TastDirction: Catch 5 fish", Shown());
            Assert.Contains("cell_2/m_TastDirction: ???", Shown());
            long coins = PlayerAccountDB.GetAllCoin;
            // A level task pays 200 straight from its own button, marks itself claimed and reveals
            // the second task's text; a second press neither goes through nor pays.
            Click("cell_1/CanGet/ClickGetAward");

            Assert.Equal(coins + 200, PlayerAccountDB.GetAllCoin);
            Assert.Equal(1, PlayerAccountDB.GetTaskGot);
            Assert.Contains("cell_2/m_TastDirction: Catch 3 Fish 1", Shown());
            Assert.False(Host.Scenes.Click("cell_1/CanGet/ClickGetAward"));
            Assert.Equal(coins + 200, PlayerAccountDB.GetAllCoin);
        }

        [Fact]
        public void DailyTaskAdvancesByUpgradesAndIsPaidOnceThroughTheClaimDialog()
        {
            // Daily task 3 in the first slot counts depth upgrades toward 2; 5000 coins pay for
            // both upgrades, and the red dot marks a claim as ready.
            DayTasks(3, 4, 1, 1000);
            PlayerAccountDB.SetAllCoin(5000);
            Enter(false);
            Click("ClickAddDepth");
            Click("ClickAddDepth");
            Assert.True(ControllerAchiveTask.Instence.m_RedPointObj.activeSelf);

            OpenTasks();
            Assert.Contains("DayTask0/m_SliderText: 2/2", Shown());
            long coins = PlayerAccountDB.GetAllCoin;
            Claim("DayTask0");

            // This is half the base of 1000; the claim also counts once toward the achievements'
            // finished-task count and takes the card off the panel.
            Assert.Equal(coins + 500, PlayerAccountDB.GetAllCoin);
            Assert.Equal(1, DayTaskSaveDB.GetFirstDayTaskIdFinish);
            Assert.Equal(1, AchiveTaskSaveDB.GetAllFinishTaskCount);
            Assert.False(ControllerAchiveTask.Instence.m_RedPointObj.activeSelf);
            Assert.False(CanClaim("DayTask0"));
            Assert.DoesNotContain("DayTask0/", Shown());
        }

        [Theory]
        [InlineData(false, 11, "Reach 50 m deep")]
        [InlineData(true, 24, "Reach 50 m deep in the new sea")]
        public void AchievementShowsTheRoundsProgressAndIsClaimedIntoItsNextTier(bool newMap, int id, string text)
        {
            string item = "AchiveTask" + id;
            // 2000 coins pay for two depth upgrades on the map being played, enough for the round
            // to reach the 50 m the achievement asks for.
            if (newMap) PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(2000);
            else PlayerAccountDB.SetAllCoin(2000);
            Enter(newMap);
            Click("ClickAddDepth");
            Click("ClickAddDepth");
            Round(newMap);

            OpenTasks();
            Assert.Contains(item + "/m_TastDirctionText: " + text, Shown());
            Assert.Contains(item + "/m_SliderText: 50/50", Shown());
            Func<long> coins = () => newMap ? PlayerAccountDB_NewMap.GetTheCoreMapAllCoin : PlayerAccountDB.GetAllCoin;
            long before = coins();
            Claim(item);

            // The first tier pays 100 into that map's own coins and moves the achievement, entry
            // id − 1, to level 1; the panel then shows the next tier at 0/100, paying 500.
            Assert.Equal(before + 100, coins());
            Assert.Equal(1, ControllerAchiveTask.Instence.AllAchiveLevelList[id - 1]);
            Assert.Equal(1, newMap ? AchiveTaskSaveDB_NewMap.GetAllFinishTaskCount_NewMap : AchiveTaskSaveDB.GetAllFinishTaskCount);
            Assert.Contains(item + "/m_SliderText: 0/100", Shown());
            Assert.Contains("NotFinish/m_CoinHuiText: 500", Shown());
            Assert.False(CanClaim(item));
        }

        /// <summary>A round on either map, up to its result, collected.</summary>
        static void Round(bool newMap)
        {
            Cast();
            ToResult(newMap);
            Collect();
        }

        // ---- the rules ----

        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        [InlineData(5)]
        [InlineData(6)]
        [InlineData(9)]
        public void EachKindOfLevelTaskCountsItsOwnPartOfTheRound(int task)
        {
            // Each call marks one more level task finished, so task − 1 calls leave task number
            // task open.
            for (int i = 1; i < task; i++) PlayerAccountDB.SetFinishTaskId();
            Enter(false);
            PlayRound();

            var ui = UI_GameController.Instence;
            // What the open level task counts: task 1 the fish and rare fish caught, task 3 the
            // depth reached, task 5 the saved rubbish total, task 6 the fish of id 2, task 9 the
            // round's coins. The count must be above zero so that the equality is not met by both
            // sides being 0.
            long expected = task == 1 ? ui.FishList.Count + ui.RateFishList.Count
                : task == 3 ? BgMove.Instence.canDepth
                : task == 5 ? AchiveTaskSaveDB.GetAllRubbish
                : task == 6 ? ui.FishList.Count(id => id == 2)
                : ui.CurrentCoinNumber;
            Assert.True(expected > 0);
            Assert.Equal(expected, PlayerAccountDB.GetFristFinishTaskCount);
        }

        [Fact]
        public void TheTimedLevelTaskOnTheNewMapReadsTheNewMapsReel()
        {
            // Nine finished tasks leave level task 10, the timed one, open.
            for (int i = 1; i < 10; i++) PlayerAccountDB.SetFinishTaskId();
            // The program starts on the new map: no old map was loaded before.
            BgMove.Instence = null;
            Enter(true);
            Cast();
            // The round ends on either the result panel or the picture panel, whichever opens.
            WaitFor(() => UI_GameController_NewMap.Instence.m_OverPanel.activeSelf || UI_GameController_NewMap.Instence.m_PicturePanel.activeSelf);

            Assert.Equal(TaskEnum.xTimerNotFish, GameConTask.Instence.m_TaskEnum);
            // Each catch went on past the task to the achievements' count.
            Assert.NotEmpty(UI_GameController_NewMap.Instence.FishList);
            Assert.InRange(AchiveTaskSaveDB_NewMap.GetAchieveAllFishCount_NewMap, UI_GameController_NewMap.Instence.FishList.Count, 100);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ANewDayRollsThreeNewTasksAndClearsTheirProgressTheSameDayKeepsThem(bool newDay)
        {
            // A daysBack of 1 makes the saved tasks yesterday's; two depth upgrades and the first
            // slot's finished flag are saved with them to see whether entering clears them.
            DayTasks(3, 4, 1, 1000, newDay ? 1 : 0);
            DayTaskSaveDB.SetUpDepth(1);
            DayTaskSaveDB.SetUpDepth(1);
            DayTaskSaveDB.SetFirstDayTaskIdFinish(1);
            Enter(false);

            var ids = ControllerDayTask.Instence.DayTaskIdList;
            Assert.Equal(Today(), PlayerPrefs.GetString("DayTaskDate"));
            if (newDay)
            {
                Assert.Equal(3, ids.Distinct().Count());
                Assert.All(ids, id => Assert.InRange(id, 1, 7));
                Assert.Equal(0, DayTaskSaveDB.GetUpDepth);
                Assert.Equal(0, DayTaskSaveDB.GetFirstDayTaskIdFinish);
                // A fifth of the dearest upgrade (463 coins at level 1).
                Assert.Equal(92, DayTaskSaveDB.GetDayTaskICoin);
            }
            else
            {
                Assert.Equal(new[] { 3, 4, 1 }, ids);
                Assert.Equal(2, DayTaskSaveDB.GetUpDepth);
                Assert.Equal(1, DayTaskSaveDB.GetFirstDayTaskIdFinish);
                Assert.Equal(1000, DayTaskSaveDB.GetDayTaskICoin);
            }
        }

        [Fact]
        public void ARoundOnTheNewMapCountsForItsDailyTasksOfGamesPerfectCastsAndSpecialFish()
        {
            // Going by the counters asserted below, daily tasks 9, 10 and 14 track the new map's
            // games, perfect casts and special fish.
            DayTasks(9, 10, 14, 1000);
            Enter(true);
            var ui = UI_GameController_NewMap.Instence;
            // Pressing the energy button, waiting until the gauge fills to 96% and pressing again
            // gives the perfect cast, shown as +30米.
            Click("ClickEnegy");
            while (ui.m_EnegyImage.fillAmount < 0.96f) Wait(0.02f);
            Click("ClickEnegy");
            Assert.Equal("+30米", ui.m_text.text);
            // On the way up, a special fish of the shoal meets the hook.
            WaitFor(() => BgMove_NewMap.Instence.isBack);
            // A fish counts as special here when its id divided by 100 is 1, so ids 100 to 199.
            var special = ControllerCreatFish.Instence.AllFishList.First(f => f && f.GetComponent<FishData>().FishId / 100 == 1);
            special.transform.position = Gou.Instence.transform.position;
            ToResult(true);
            Collect();

            Assert.Equal(1, DayTaskSaveDB.GetAllPlayGame_NewMap);
            Assert.Equal(1, DayTaskSaveDB.GetAllPerfact_NewMap);
            Assert.Equal(1, DayTaskSaveDB.GetAllSpecailFishCount_NewMap);
            Assert.Equal(0, DayTaskSaveDB.GetAllPlayGame + DayTaskSaveDB.GetAllPerfact + DayTaskSaveDB.GetAllSpecailFishCount);
        }

        /// <summary>A video watched for an upgrade or for a box counts once, beside what it bought.</summary>
        [Theory]
        [InlineData(4, "ClickAddNet")]
        [InlineData(7, "ClickLookAdOpenBox")]
        public void AVideoCountsOnceForTheDailyTasksBesideWhatItBought(int task, string button)
        {
            // Going by the counters asserted, task 4 counts net upgrades and task 7 counts opened
            // boxes, while task 8 in the second slot is the video task.
            DayTasks(task, 8, 1, 1000);
            // Short of coins, the net upgrade is on offer through an ad.
            PlayerPrefs.SetInt("CanLookAd_Net", 1);
            ASCSDKInterface.Instance.videoReady = true;
            Enter(false);
            if (task == 7)
            {
                // The box panel, as a round that caught a box opens it.
                UI_GameController.Instence.m_OpenBoxPanel.SetActive(true);
                Wait(0.1f);
            }
            Click(button);
            Wait(0.6f);

            Assert.Equal(1, ASCSDKInterface.Instance.videoCount);
            Assert.Equal(1, DayTaskSaveDB.GetAllLookAds);
            // One video raises both the video count and the task's own counter exactly once each.
            Assert.Equal(1, task == 4 ? DayTaskSaveDB.GetUpNet : DayTaskSaveDB.GetAllOpenBox);
        }

        [Fact]
        public void AnUnfinishedTaskCannotBeClaimedAloneOrWithTheRest()
        {
            DayTasks(3, 4, 1, 1000);
            DayTaskSaveDB.SetUpDepth(1);
            ASCSDKInterface.Instance.videoReady = true;
            Enter(false);

            OpenTasks();
            // With one upgrade of two, neither the item's button nor claim-all through an ad goes
            // through, and no coins or finished flag are recorded.
            Assert.Contains("DayTask0/m_SliderText: 1/2", Shown());
            Assert.False(CanClaim("DayTask0"));
            Assert.False(Host.Scenes.Click("ClickLookAdToDouble"));
            Assert.Equal(0, PlayerAccountDB.GetAllCoin);
            Assert.Equal(0, DayTaskSaveDB.GetFirstDayTaskIdFinish);
        }

        [Fact]
        public void ClaimAllThroughAnAdPaysEachClaimableTaskOfBothMapsTwiceAndOnce()
        {
            DayTasks(3, 11, 1, 1000);
            DayTaskSaveDB.SetUpDepth(1);
            DayTaskSaveDB.SetUpDepth(1);
            DayTaskSaveDB.SetUpDepth_NewMap(1);
            DayTaskSaveDB.SetUpDepth_NewMap(1);
            // Eleven fish found: the next tier of the fish album achievement is reached already.
            OwnFisnIdDB.Instance.SaveTime(Enumerable.Range(1, 11).ToList());
            // The coins achievement at its last offered tier.
            for (int i = 0; i < 4; i++) AchiveTaskSaveDB.SetTaskLevel(0);
            ASCSDKInterface.Instance.videoReady = true;
            Enter(false);
            AchiveTaskSaveDB.SetAchieveAllCoin(10000000);

            OpenTasks();
            long oldMap = PlayerAccountDB.GetAllCoin, newMap = PlayerAccountDB_NewMap.GetTheCoreMapAllCoin;
            // Claim-all doubles each claimable reward. The old map gets 500 (first daily task),
            // 50000 (the coins achievement's last tier) and 100 (achievement 13's tier), doubled
            // to 101200. The new map gets 500 from the second daily task, doubled to 1000. The
            // panel shows the whole doubled sum through CoinRate before the dialog pays it.
            Click("ClickLookAdToDouble");
            Assert.Contains("AddCoinPanel/m_CoinText: " + UmengAnalytics.Instence.CoinRate(2 * (500 + 50000 + 100 + 500)), Shown());
            Click("ClickGotAward");
            Wait(1);

            Assert.Equal(oldMap + 2 * (500 + 50000 + 100), PlayerAccountDB.GetAllCoin);
            Assert.Equal(newMap + 2 * 500, PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
            // The third daily task was given no progress and stays unfinished.
            Assert.Equal(new[] { 1, 1, 0 }, new[] { DayTaskSaveDB.GetFirstDayTaskIdFinish, DayTaskSaveDB.GetDaySecoedTaskIdFinish, DayTaskSaveDB.GetDayThreeTaskIdFinish });
            Assert.Equal(5, ControllerAchiveTask.Instence.AllAchiveLevelList[0]);
            Assert.Equal(1, ControllerAchiveTask.Instence.AllAchiveLevelList[12]);
            Assert.False(Host.Scenes.Click("ClickLookAdToDouble"));
        }

        /// <summary>The coins achievement (1) at its last offered tier: once claimed, its card leaves the list.</summary>
        [Fact]
        public void ClaimingTheLastOfferedTierTakesTheAchievementOffTheList()
        {
            // Four SetTaskLevel(0) calls put achievement 1 at level 4; claiming it from zero coins
            // pays 50000 and moves it to level 5.
            for (int i = 0; i < 4; i++) AchiveTaskSaveDB.SetTaskLevel(0);
            Enter(false);
            AchiveTaskSaveDB.SetAchieveAllCoin(10000000);

            OpenTasks();
            Claim("AchiveTask1");

            Assert.Equal(50000, PlayerAccountDB.GetAllCoin);
            Assert.Equal(5, ControllerAchiveTask.Instence.AllAchiveLevelList[0]);
            Assert.DoesNotContain("AchiveTask1/", Shown());
        }

        [Fact]
        public void ClaimedTasksStayClaimedAfterTheMapIsLoadedAgain()
        {
            // Sets up three claims: the daily task at 2/2, achievement 13 with five species found,
            // and the first level task finished but unclaimed.
            DayTasks(3, 4, 1, 1000);
            DayTaskSaveDB.SetUpDepth(1);
            DayTaskSaveDB.SetUpDepth(1);
            OwnFisnIdDB.Instance.SaveTime(Enumerable.Range(1, 5).ToList());
            PlayerAccountDB.SetFinishTaskId();
            PlayerAccountDB.SetTaskGot(0);
            Enter(false);
            OpenTasks();
            Claim("DayTask0");
            Claim("AchiveTask13");
            Click("cell_1/CanGet/ClickGetAward");
            long coins = PlayerAccountDB.GetAllCoin;
            // 500 + 100 + 200 are the daily task's, the achievement's and the level task's
            // rewards.
            Assert.Equal(500 + 100 + 200, coins);

            Enter(false);
            OpenTasks();
            Assert.False(CanClaim("DayTask0"));
            Assert.False(CanClaim("AchiveTask13"));
            Assert.False(Host.Scenes.Click("cell_1/CanGet/ClickGetAward"));
            // After the reload, achievement 13 shows its next tier at 5/10: the claimed tier stays
            // claimed and the species count carries on.
            Assert.Contains("AchiveTask13/m_SliderText: 5/10", Shown());
            Assert.Equal(coins, PlayerAccountDB.GetAllCoin);
        }

        /// <summary>Old map, new map, old map: a video for the net upgrade counts once for "watch a video" (task 8).</summary>
        [Fact]
        public void AVideoCountsOnceAfterTheMapsWereChanged()
        {
            DayTasks(8, 3, 4, 1000);
            PlayerPrefs.SetInt("CanLookAd_Net", 1);
            ASCSDKInterface.Instance.videoReady = true;
            // Each pass saves which map to load and loads its scene, ending back on the old map
            // before the single video.
            PlayerAccountDB.SetTheCoreMapLock();
            foreach (int map in new[] { 0, 1, 0 })
            {
                PlayerAccountDB.SetcurrentPlayerPst(map);
                Load(map == 0 ? "Level_Shop" : "Level_NewMap");
                Wait(0.5f);
            }
            Click("ClickAddNet");
            Wait(0.6f);

            Assert.Equal(1, DayTaskSaveDB.GetAllLookAds);
        }

        /// <summary>"Discover 5 kinds" (13 on the old map, 26 on the new) with four species found.</summary>
        [Theory]
        [InlineData(false, 13)]
        [InlineData(true, 26)]
        public void DiscoverKindsCountsTheSpeciesFoundOnly(bool newMap, int id)
        {
            var four = Enumerable.Range(1, 4).ToList();
            if (newMap) OwnNewMapFishIdDB.Instance.SaveTime(four);
            else OwnFisnIdDB.Instance.SaveTime(four);
            Enter(newMap);
            OpenTasks();

            // The count is the species saved, 4 of 5, so the claim stays closed.
            Assert.Contains("AchiveTask" + id + "/m_SliderText: 4/5", Shown());
            Assert.False(CanClaim("AchiveTask" + id));
        }

        /// <summary>"Get 2 perfect casts" (task 4) open since the map started, or just opened by claiming "Dive 150 m" (task 3, 150 saved).</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void APerfectCastCountsOneForTheOpenLevelTask(bool claim)
        {
            // Three finished level tasks leave task 4 open; with claim, TaskGot 0 and a saved
            // count of 150 make task 3 claimable first, and claiming it opens task 4.
            for (int i = 0; i < 3; i++) PlayerAccountDB.SetFinishTaskId();
            if (claim)
            {
                PlayerAccountDB.SetTaskGot(0);
                PlayerAccountDB.SetFristFinishTaskCount(150);
            }
            Enter(false);
            if (claim)
            {
                OpenTasks();
                Click("cell_3/CanGet/ClickGetAward");
            }
            // Pressing the energy button, letting the gauge reach 96% and pressing again makes one
            // perfect cast.
            Click("ClickEnegy");
            while (UI_GameController.Instence.m_EnegyImage.fillAmount < 0.96f) Wait(0.02f);
            Click("ClickEnegy");

            // Either way the counter reads 1, so task 3's 150 is not carried into task 4.
            Assert.Equal((3, 1), (PlayerAccountDB.GetFinishTaskId, PlayerAccountDB.GetFristFinishTaskCount));
        }
    }
}
