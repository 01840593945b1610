using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>What a catch can bring besides coins: a new species' photo, the mystery box, the boss.</summary>
    public class CatchTests : RoundTest
    {
        static List<int> Owned(bool newMap) { return newMap ? OwnNewMapFishIdDB.Instance.GetDict() : OwnFisnIdDB.Instance.GetDict(); }

        /// <summary>A player who has caught every species of that map before.</summary>
        static void OwnAll(bool newMap)
        {
            var ids = Resources.Load<GameFishDataTable>("GameFishDataTable").FishDataTable.Select(f => f.Id).ToList();
            if (newMap) OwnNewMapFishIdDB.Instance.SaveTime(ids); else OwnFisnIdDB.Instance.SaveTime(ids);
        }

        /// <summary>The power bar, its second tap made with the round's rolls starting from seed.</summary>
        static void Cast(int seed)
        {
            Click("ClickEnegy");
            Wait(0.5f);
            Random.InitState(seed);
            Click("ClickEnegy");
        }

        /// <summary>Steers the hook, rising at the left edge, onto the target once it is just above.</summary>
        static void SteerOnto(bool newMap, GameObject target)
        {
            WaitFor(() => target.transform.position.y - Hook.position.y < 0.5f);
            Input.mousePosition = new Vector3(540 + target.transform.localPosition.x, 960, 0);
            Wait(0.3f);
            Release();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ANewSpeciesShowsItsPhotoAndIsOwnedOnItsOwnMap(bool newMap)
        {
            Enter(newMap);
            Cast();
            GameObject panel = Ui(newMap).m_PicturePanel;
            WaitFor(() => panel.activeSelf);
            var photo = panel.GetComponent<UI_NewPicture>();
            var news = photo.CurrentNewFishList.ToList();

            Assert.NotEmpty(news);
            Assert.Same(LoadGameConfigDB.Instance.GetFishInfo(news[0]).m_NewFishSprite, photo.m_FishImage.sprite);
            Assert.Subset(new HashSet<int>(Owned(newMap)), new HashSet<int>(news));
            Assert.Empty(Owned(!newMap).Intersect(news));
            for (int i = 1; i < news.Count; i++)
            {
                Click("ClickContinueBtn");
                Assert.Same(LoadGameConfigDB.Instance.GetFishInfo(news[i]).m_NewFishSprite, photo.m_FishImage.sprite);
            }
            Click("ClickContinueBtn");
            Wait(0.2f);
            Assert.False(panel.activeSelf);
            Assert.True(((GameObject)Ui(newMap).m_OverPanel).activeSelf);
        }

        /// <summary>
        /// Past twenty games a roll below 5 (seed 28 rolls 3) puts a box in the sea. Caught after a new
        /// species, it opens past that one's photo; an ad opens it, and its draw (seed 2 rolls 77) is coins.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ABoxCaughtOpensThroughAnAdAndItsPrizeIsSaved(bool newMap)
        {
            PlayerPrefs.SetInt("PlayAllGameCount", 20);
            ASCSDKInterface.Instance.videoReady = true;
            Enter(newMap);
            Cast(28);
            Down(newMap, -540);
            Meet(1);
            SteerOnto(newMap, Move(newMap).m_Box);
            GameObject box = Ui(newMap).m_OpenBoxPanel;
            WaitFor(() => box.activeSelf || ((GameObject)Ui(newMap).m_PicturePanel).activeSelf);
            while (((GameObject)Ui(newMap).m_PicturePanel).activeSelf) Click("ClickContinueBtn");
            Assert.True(box.activeSelf);
            long before = Total(newMap);
            Random.InitState(2);
            Click("ClickLookAdOpenBox");
            Wait(0.6f);

            long prize = Total(newMap) - before;
            Assert.True(prize > 0);
            Assert.Contains("m_AddCoinText: +" + prize, Shown());
            Click("ClickToOver");
            Wait(0.2f);
            Assert.False(box.activeSelf);
            Assert.True(((GameObject)Ui(newMap).m_OverPanel).activeSelf);
        }

        /// <summary>Opens the old map's box, as a round that caught one does, and watches its ad with the draw's rolls starting from seed.</summary>
        static void OpenBox(int seed)
        {
            ASCSDKInterface.Instance.videoReady = true;
            Enter(false);
            UI_GameController.Instence.m_OpenBoxPanel.SetActive(true);
            Wait(0.1f);
            Random.InitState(seed);
            Click("ClickLookAdOpenBox");
            Wait(0.6f);
        }

        /// <summary>The draw: below 10 (seed 14 rolls 4) the offline level, below 20 (seed 18 rolls 12) the depth, below 30 (seed 1 rolls 24) the net.</summary>
        [Theory]
        [InlineData(14, "LostLevel")]
        [InlineData(18, "DepthLevel")]
        [InlineData(1, "NetLevel")]
        public void ABoxCanHoldAnUpgradeThatIsSaved(int seed, string level)
        {
            OpenBox(seed);

            Assert.Equal(2, PlayerPrefs.GetInt(level));
            Assert.Equal(0, PlayerAccountDB.GetAllCoin);
        }

        /// <summary>30 to 34 (seed 5 rolls 33) the legend rod 5, 35 to 39 (seed 7 rolls 38) the gem rod 6.</summary>
        [Theory]
        [InlineData(5, 5)]
        [InlineData(7, 6)]
        public void ABoxCanHoldARodThatIsSaved(int seed, int rod)
        {
            OpenBox(seed);

            Assert.Contains(rod, FishRodSaveDB.Instance.GetDict());
        }

        [Fact]
        public void ABoxGivenUpGivesNothing()
        {
            Enter(false);
            PlayerAccountDB.SetHaveBox(1);
            GameObject box = UI_GameController.Instence.m_OpenBoxPanel;
            box.SetActive(true);
            Click("ClickCansle");
            Wait(0.2f);

            Assert.False(box.activeSelf);
            Assert.True(UI_GameController.Instence.m_OverPanel.activeSelf);
            Assert.Equal(0, PlayerAccountDB.GetHaveBox);
            Assert.Equal(0, PlayerAccountDB.GetAllCoin);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerAccountDB.GetDepthLevel, PlayerAccountDB.GetNetLevel, PlayerAccountDB.GetLostLevel });
        }

        /// <summary>With "watch a video" among today's tasks (8 on the old map, 16 on the new), an ad watched after the box was given up counts once.</summary>
        [Theory]
        [InlineData(false, 8)]
        [InlineData(true, 16)]
        public void ABoxGivenUpDoesNotCountTheNextAdAgain(bool newMap, int lookAdTask)
        {
            DayTaskSaveDB.GetChangeDayTask();
            DayTaskSaveDB.SetFirstDayTaskId(lookAdTask);
            ASCSDKInterface.Instance.videoReady = true;
            Enter(newMap);
            ((GameObject)Ui(newMap).m_OpenBoxPanel).SetActive(true);
            PlayerAccountDB.SetCurrentCoin(100);
            Random.InitState(2);
            Click("ClickCansle");
            Wait(0.2f);
            Click("ClickDoubleBtn");

            Assert.Equal(1, newMap ? DayTaskSaveDB.GetAllLookAds_NewMap : DayTaskSaveDB.GetAllLookAds);
        }

        /// <summary>
        /// With the new map open and past its depth level 7, from the fifth counted game each collect rolls
        /// for a boss at the show rate, 5 in 100: seed 3 rolls 29, no boss; seed 146 rolls 0, a boss, 65
        /// (45 and up: the new map) and 82 (75 and up: the shark, 702). A round there meets it, the tap
        /// button beats it, and its prize (seed 2 rolls 77: coins) is saved.
        /// </summary>
        [Fact]
        public void ABossRolledAfterFiveGamesIsFoughtOnItsMapAndItsPrizeSaved()
        {
            PlayerAccountDB.SetTheCoreMapLock();
            OwnAll(false);
            OwnAll(true);
            PlayerPrefs.SetInt("TheCoreMapDepthLevel", 8);
            PlayerPrefs.SetInt("IntervalGameCountBoss", 4);
            Enter(false);
            foreach (int seed in new[] { 3, 146 })
            {
                Wait(3);
                Cast();
                ToResult(false);
                Random.InitState(seed);
                Click("ClickCollect");
                Assert.Equal(seed == 146 ? 1 : 0, PlayerAccountDB.GetcurrentHaveBoss);
            }
            Assert.Equal(new[] { 1, 1, 702 }, new[] { PlayerAccountDB.GetcurrentHaveBoss, PlayerAccountDB.GetcurrentBossPst, PlayerAccountDB.GetcurrentBossId });

            Enter(true);
            Dive(true, -540);
            var boss = BgMove_NewMap.Instence.m_bossList[1];
            Assert.True(boss.activeSelf);
            SteerOnto(true, boss);
            Assert.Equal(1, Gou.Instence.m_isCatchBoss);
            while (Gou.Instence.m_isCatchBoss == 1) Click("ClickTapCapchBossBtn");
            Random.InitState(2);
            GameObject award = UI_GameController_NewMap.Instence.m_BossAwardPanel;
            WaitFor(() => award.activeSelf);

            Assert.True(Total(true) > 0);
            Assert.Contains("m_AddCoinText: +" + Total(true), Shown());
            Click("ClickToOver");
            Wait(0.2f);
            Assert.False(award.activeSelf);
            Assert.True(UI_GameController_NewMap.Instence.m_OverPanel.activeSelf);
        }

        /// <summary>Boss 701 loses 5 a tap and gains 0.1 a frame back; ten seconds after the first tap it gets away.</summary>
        [Theory]
        [InlineData(30, 2)]
        [InlineData(1, 0)]
        public void TappingTheBossDownInTimeWinsItsPrize(int taps, int caught)
        {
            PlayerAccountDB.SetcurrentHaveBoss(1);
            OwnAll(false);
            Enter(false);
            Dive(false, -540);
            SteerOnto(false, BgMove.Instence.m_bossList[0]);
            Assert.Equal(1, Gou.Instence.m_isCatchBoss);
            for (int i = 0; i < taps; i++) Host.Scenes.Click("ClickTapCapchBossBtn"); // hidden once the boss is beaten
            Wait(10);
            GameObject award = UI_GameController.Instence.m_BossAwardPanel, over = UI_GameController.Instence.m_OverPanel;
            WaitFor(() => award.activeSelf || over.activeSelf);

            Assert.Equal(caught, Gou.Instence.m_isCatchBoss);
            Assert.Equal(caught == 2, award.activeSelf);
        }

        /// <summary>Enters the map with boss 701 out, dives to the left edge and taps the boss down; first: a fish met before it.</summary>
        static void BeatBoss(bool newMap, int first = 0)
        {
            PlayerAccountDB.SetcurrentHaveBoss(1);
            PlayerAccountDB.SetcurrentBossPst(newMap ? 1 : 0);
            Enter(newMap);
            Dive(newMap, -540);
            if (first > 0) Meet(first);
            SteerOnto(newMap, Move(newMap).m_bossList[0]);
            while (Gou.Instence.m_isCatchBoss == 1) Click("ClickTapCapchBossBtn");
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ABossBeatenInARoundWithANewSpeciesOpensItsPrizeAfterThePhoto(bool newMap)
        {
            BeatBoss(newMap, 1);
            GameObject photo = Ui(newMap).m_PicturePanel;
            WaitFor(() => photo.activeSelf);
            while (photo.activeSelf) Click("ClickContinueBtn");
            Wait(0.2f);

            Assert.True(((GameObject)Ui(newMap).m_BossAwardPanel).activeSelf);
            Assert.False(((GameObject)Ui(newMap).m_OverPanel).activeSelf);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ABeatenBossCountsForTheBossAchievementOfItsMap(bool newMap)
        {
            BeatBoss(newMap);

            Assert.Equal(newMap ? (0, 1) : (1, 0), (AchiveTaskSaveDB.GetBossCount, AchiveTaskSaveDB_NewMap.GetBossCount_NewMap));
        }
    }
}
