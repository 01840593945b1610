/*
 * Drives the fishing game through its scene host to check the fish album, the title and settings
 * extras, the first-catch tutorial, the survey, red dots, a few animations and the save round
 * trip. Each test starts from the base class's empty state. It writes the saved values it needs
 * straight into the game's save classes or PlayerPrefs, enters a scene, presses buttons by path
 * and runs frames with Wait. It then checks saved values, live objects, or the text that Shown()
 * reports. The helpers at the top read the live scene and config, and Saved() flattens the saved
 * data into one string so that a restart can be compared against it.
 */
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Album, settings, title extras, tutorial, survey, red dots, looks, saved data.</summary>
    public class ExtrasTests : GameTest
    {
        /// <summary>
        /// Searches every root, inactive children included, and returns the first component of type
        /// T; First throws when there is none, so a missing object fails the test at once.
        /// </summary>
        static T Find<T>() { return PlayerLoop.Roots().SelectMany(r => r.GetComponentsInChildren<T>(true)).First(); }
        /// <summary>
        /// Album cells are counted from 1 here, so Cell(1) is FishList[0].
        /// </summary>
        static UI_FishHomeData Cell(int n) { return CreatHomeFish.Instence.FishList[n - 1]; }
        /// <summary>
        /// The configured value of a fish id, the base of the album's first-view payouts checked
        /// below.
        /// </summary>
        static long Value(int id) { return LoadGameConfigDB.Instance.GetFishInfo(id).Valuable; }
        /// <summary>The first-catch count: 1 while the tutorial is due, 2 once it is done.</summary>
        static void FirstGetNewFish(int n) { while (PlayerAccountDB.GetFirstGetNewFish < n) PlayerAccountDB.AddFirstGetNewFish(); }

        /// <summary>
        /// Opens the title scene and runs 0.1 s of frames so its start-up code has run before the
        /// first click.
        /// </summary>
        static void Title()
        {
            Scenes.Start();
            Wait(0.1f);
        }

        // ---- the jobs ----

        [Fact]
        public void TheAlbumShowsTheOwnedFishAndPaysTheirFirstViewOnce()
        {
            // Fish 2 and 102 are both owned and both still new, and the tutorial is marked done,
            // so the album opens with two unseen fish.
            OwnFisnIdDB.Instance.SaveTime(new List<int> { 2, 102 });
            NewFishDB.Instance.SaveTime(new List<int> { 2, 102 });
            FirstGetNewFish(2);
            Enter(false);
            Click("ClickFishHomeBtn");
            Assert.Contains("FishHomePanel/m_newFishCountText: 2", Shown());
            Assert.True(Cell(2).m_NewRed.activeSelf);

            Click("cell_2/ClickFish");
            Wait(2);
            // One view of cell 2 is expected to pay for both new fish: 8 times the value of fish 2
            // plus 5 times that of fish 102; values of 10 and 20 would give 80 + 100 = 180.
            long reward = Value(2) * 8 + Value(102) * 5;
            Assert.Equal(reward, PlayerAccountDB.GetAllCoin);
            Assert.Contains("FishHomePanel/m_CurrentCoinText: " + reward, Shown());
            Assert.True(Cell(2).m_SpecailImage.gameObject.activeSelf);
            // Only the owned fish is drawn in colour: cell 2's image has a red channel above zero,
            // while cell 1, not owned, stays at zero.
            Assert.True(Cell(2).SelfImage.color.r > 0 && Cell(1).SelfImage.color.r == 0);

            // A second view of the same cell pays nothing more, and the new-fish count has dropped
            // to zero.
            Click("cell_2/ClickFish");
            Wait(2);
            Assert.Equal(reward, PlayerAccountDB.GetAllCoin);
            Assert.Contains("FishHomePanel/m_newFishCountText: 0", Shown());
        }

        [Fact]
        public void SettingsSwitchSoundMusicAndLanguageAndRateTheApp()
        {
            // Sound and music are switched off from the title's settings page, and the asserts
            // read both the saved flags and the audio sources.
            Title();
            Click("ClickSetBtn");
            var sound = VoiceContorller.Instence.m_SoundAudioSource;
            Click("ClickClipBtn");
            Click("ClickMusicBtn");
            Assert.Equal((0, 0), (PlayerAccountDB.SettingSound, PlayerAccountDB.SettingMusic));
            Assert.False(sound.enabled || VoiceContorller.Instence.m_BgAudioSource.enabled);
            // Exactly one one-shot reached the sound source over these clicks.
            Assert.Single(sound.oneShots);
            Click("OnClickChangeLuang");
            // One language change is expected to turn the three title labels into the three listed
            // strings, in scene order.
            Assert.Equal(new[] { "开始", "设置", "语言" }, PlayerLoop.Roots().SelectMany(r => r.GetComponentsInChildren<UIText_Language>()).Select(l => l.GetComponent<Text>().text));
            Click("ClickComment");
            Assert.Equal(1, ASCSDKInterface.Instance.rateCount);

            // The off switches must carry into the map scene, where the map's own two sources are
            // disabled as well.
            Click("StartGameBtn");
            Wait(2.5f);
            var handle = Find<HandleSystemCommonEvent>();
            Assert.False(VoiceContorller.Instence.m_SoundAudioSource.enabled || handle.AudioSourceSound.enabled || handle.AudioSourceMusic.enabled);
            // Turning sound back on from the map's switch makes the next button click play exactly
            // one one-shot.
            Click("SoundSwitch/OnClick_btnSound");
            Assert.Equal(1, PlayerAccountDB.SettingSound);
            Click("ClickFishHomeBtn");
            Assert.Single(VoiceContorller.Instence.m_SoundAudioSource.oneShots);
        }

        [Fact]
        public void TheLinksOpenAndCountTheTaskListGoesBackToTheTitleAndEscapeExits()
        {
            Title();
            // Cleared first so the list holds only the four links opened below, in click order.
            Application.openedURLs.Clear();
            Click("ClickOurGameBtn");
            Click("ClickSuzi");
            Click("ClickPathPursuit");
            Click("ClickEgg");
            Click("ClickCream");
            var our = Find<UI_OurGame>();
            Assert.Equal(new[] { our.SuZiUrl, our.PathUrl, our.EggsUrl, our.CreamUrl }, Application.openedURLs);
            // The SuZi and Path links each add one to their own saved count.
            Assert.Equal((1, 1), (PlayerPrefs.GetInt("DowmSuZiCount"), PlayerPrefs.GetInt("DowmPathCount")));
            Click("OurGamePage/ClickReturn");
            // Return brings back the title's Tx object and hides the page.
            Assert.True(Find<UI_Game>().Tx.activeSelf && !our.gameObject.activeSelf);

            Click("StartGameBtn");
            Wait(2.5f);
            Click("ClickTaskBtn");
            // The task list's back button leaves the map for the title scene, Level_01.
            Click("OnClick_BackMainPage");
            Assert.Equal("Level_01", SceneManager.GetActiveScene().name);
            // Escape on the title is expected to call the SDK's exit once within one frame.
            Input.TapKey(KeyCode.Escape);
            Wait(0.02f);
            Assert.Equal(1, ASCSDKInterface.Instance.exitCount);
        }

        [Fact]
        public void TheFirstCatchTutorialShowsItsPagesOnceThenLetsThePlayerCast()
        {
            // The tutorial count is left at its default, so this first round's result leads into
            // the first-catch guide.
            Enter(false);
            PlayRound();
            Click("ClickCollect");
            Wait(3);
            var guide = UI_GameController.Instence.m_ZhiYinPanel;
            var player = UI_GameController.Instence.m_ZhiYinPlayer;
            Assert.True(guide.activeSelf && player.ZhiYinList[0].activeSelf);
            Click("ClickEnegy");
            // While the guide is up, the power-bar button does not start the bar.
            Assert.False(UI_GameController.Instence.isStartChouQuEnegy);

            Click("ClickFishHomeBtn");
            // The album shows the guide's pages 1 to 4, each with its button panel, and
            // ClickPanelBtn steps to the next; after the fourth the guide player hides.
            for (int page = 1; page <= 4; page++)
            {
                Assert.True(player.ZhiYinList[page].activeSelf && player.BtnPanel.activeSelf);
                Click("ClickPanelBtn");
            }
            Assert.False(player.gameObject.activeSelf);
            Click("FishHomePanel/ReturnBtn");
            Assert.False(guide.activeSelf);

            // A second visit shows no guide and the power bar starts, so the finished tutorial has
            // been stored.
            Enter(false);
            Assert.False(UI_GameController.Instence.m_ZhiYinPanel.activeSelf);
            Click("ClickEnegy");
            Assert.True(UI_GameController.Instence.isStartChouQuEnegy);
        }

        /// <summary>Ten games today before this one, 30 minutes in all; this round is the eighth game, where the rating would ask.</summary>
        [Fact]
        public void AfterTenGamesTodayARoundOpensTheSurveyNotTheRatingAndItPaysOnce()
        {
            DayTaskSaveDB.GetChangeDayTask();
            PlayerPrefs.SetInt("TodayPlayGameCount", 10);
            PlayerPrefs.SetInt("AllPlayTimer", 30);
            PlayerPrefs.SetInt("PlayAllGameCount", 7);
            Enter(false);
            PlayRound();
            Click("ClickCollect");
            Wait(1);
            var survey = Find<SurveyQustion>();
            // The survey opens without its phone button and the star panel stays closed, so the
            // survey takes the rating's place.
            Assert.True(survey.gameObject.activeSelf && !survey.m_ShoujiBtn.gameObject.activeSelf);
            Assert.False(Find<UI_OverScript>().m_StarPanel.activeSelf);
            long coins = PlayerAccountDB.GetAllCoin;
            // Answer 2 and its collect button pay 20000 coins, mark the survey submitted once and
            // log an event named for the answer.
            Click("Answer2");
            Click("SurveyPanel/ClickCollect");
            Wait(3);
            Assert.Equal(coins + 20000, PlayerAccountDB.GetAllCoin);
            Assert.Equal(1, PlayerAccountDB.GetSubmitSurvey);
            Assert.Contains("QUE_2_levelUP", Analytics.AnalyticsService.events);
            Assert.False(survey.gameObject.activeSelf);
        }

        [Fact]
        public void RedDotsShowForTheFishNotOwnedAndAreSaved()
        {
            // Fish 2 and 201 are owned, so the map's red dot and the saved list of catchable fish
            // must leave them out.
            OwnFisnIdDB.Instance.SaveTime(new List<int> { 2, 201 });
            Enter(false);
            Assert.True(Find<JudgeCanGetNewFish>().RedObj.activeSelf);
            // The saved list is comma-separated ids with a trailing comma, trimmed before parsing.
            var saved = PlayerPrefs.GetString(CanGetFishDB.canGetFishKey).TrimEnd(',').Split(',').Select(int.Parse).ToList();
            // 53 ids are saved, and neither owned id is among them.
            Assert.Equal(53, saved.Count);
            Assert.False(saved.Contains(2) || saved.Contains(201));

            Click("ClickFishHomeBtn");
            Wait(0.1f);
            // The album lights the same 53 dots, and the dots at index 1 and 50 stay off.
            var dots = Find<JugdeCanGetFishRedShow>().AllRedList;
            Assert.Equal(53, dots.Count(d => d.activeSelf));
            Assert.False(dots[1].activeSelf || dots[50].activeSelf);
        }

        [Fact]
        public void TheRabbitTheSettingsCanvasTheBouncingElementAndTheShopTimelineDoWhatTheirCodeSays()
        {
            Title();
            // The title's rabbit idles on a looping daiji track, and Player_DieBoss replaces track
            // 0 with die2.
            var rabbit = Find<PlayAnimRabbit>();
            var state = rabbit.GetComponent<Spine.Unity.SkeletonAnimation>().state;
            Assert.True(state.tracks[0].Animation == "daiji" && state.tracks[0].Loop);
            rabbit.Player_DieBoss();
            Assert.Equal("die2", state.tracks[0].Animation);
            Click("ClickSetBtn");
            Wait(0.02f);
            // The settings canvas overrides sorting, so it sorts by its own order 10 rather than
            // its parent's.
            var order = Find<UI_Setting>().GetComponent<Canvas>();
            Assert.True(order.overrideSorting && order.sortingOrder == 10);

            var element = Find<GameElement>();
            var bounce = element.GetComponent<TouchDie>();
            // The bouncing element's TouchDie speed equals the element's MoveSpeed.
            Assert.Equal(element.MoveSpeed, bounce.speed);
            // Each bound may be overshot by two frames of travel: with Time.deltaTime at 0.02 from
            // the base class and a speed of 100, step is 4 units.
            float step = 2 * bounce.speed * Time.deltaTime;
            // 500 frames of 0.02 s give 10 s of bouncing, with the position checked after every
            // frame.
            for (int i = 0; i < 500; i++)
            {
                Wait(0.02f);
                Vector3 p = element.transform.position;
                Assert.InRange(p.x, bounce.LeftMax - step, bounce.RightMax + step);
                Assert.InRange(p.y, bounce.BottomMax - step, bounce.TopMax + step);
            }

            Enter(false);
            // Playing the shop role list with 2 is expected to play the second director once and
            // leave the first unplayed.
            PlayableDirectorBO.Instance.PlayShopRoleList(true, "35", 2);
            Assert.Equal(new[] { 0, 1 }, PlayableDirectorBO.Instance.AnimList.Select(a => a.Cur_PlayableDirector.playCount));
        }

        [Fact]
        public void AfterARestartTheSavedDataIsAsPlayLeftIt()
        {
            // Plays through the settings, a link, a round, the tutorial and one album view, so
            // that many saved values differ from their defaults before the snapshot.
            Title();
            Click("ClickSetBtn");
            Click("ClickMusicBtn");
            Click("OnClickChangeLuang");
            Click("ClickOurGameBtn");
            Click("ClickSuzi");
            Click("StartGameBtn");
            Wait(2.5f);
            PlayRound();
            Click("ClickCollect");
            Wait(3);
            Click("ClickFishHomeBtn");
            for (int page = 1; page <= 4; page++) Click("ClickPanelBtn");
            Click("cell_" + NewFishDB.Instance.GetDict()[1] + "/ClickFish");
            Wait(2);
            Click("FishHomePanel/ReturnBtn");
            var before = Saved();
            // The pause is the last call before the reset, so anything the game saves on pause is
            // in the file.
            PlayerLoop.Pause(true);

            // A fresh start reads the same prefs file, and the snapshot must match value for
            // value.
            PlayerLoop.Reset();
            PlayerPrefs.Path = PrefsFile;
            Title();
            Assert.Equal(before, Saved());
            // The title label is in the language chosen before the restart, and the map shows the
            // saved coin total, no guide, and music still off.
            Assert.Contains("StartGameBtn/Label: 开始", Shown());
            Click("StartGameBtn");
            Wait(2.5f);
            Assert.Contains("UI_GameController/m_CurrentCoinText: " + PlayerAccountDB.GetAllCoin, Shown());
            Assert.False(UI_GameController.Instence.m_ZhiYinPanel.activeSelf || VoiceContorller.Instence.m_BgAudioSource.enabled);
        }

        static string Saved()
        {
            // Joins every saved value, and each save dictionary joined by commas, into one string,
            // so one Equal compares them all, including element order.
            return string.Join(";", new object[]
            {
                PlayerAccountDB.GetAllCoin, PlayerAccountDB.GetDepthLevel, PlayerAccountDB.GetNetLevel, PlayerAccountDB.GetLostLevel,
                PlayerAccountDB.GetPlayGameCount, PlayerAccountDB.GetFirstGetNewFish, PlayerAccountDB.SettingMusic, PlayerAccountDB.SettingSound,
                PlayerAccountDB.SettingLaunguage, PlayerAccountDB.GetFinishTaskId, PlayerAccountDB.GetTaskGot, PlayerAccountDB_NewMap.GetTheCoreMapAllCoin,
                string.Join(",", OwnFisnIdDB.Instance.GetDict()), string.Join(",", NewFishDB.Instance.GetDict()),
                string.Join(",", OwnPlayerDB.Instance.GetDict()), string.Join(",", FishRodSaveDB.Instance.GetDict()), string.Join(",", FishBoatSaveDB.Instance.GetDict()),
                PlayerPrefs.GetString(CanGetFishDB.canGetFishKey), PlayerPrefs.GetInt("DowmSuZiCount"), GameAccountDb.GetDepth,
                LimitActivitySaveDB.GetActivityPlayAllGameCount, UnlockNewMapSaveDB.GetUnlockPlayAllGameCount,
                DayTaskSaveDB.GetTodayPlayGameCount, DayTaskSaveDB.GetFirstDayTaskId, DayTaskSaveDB.GetAllPlayGame, DayTaskSaveDB.GetUpDepth, AchiveTaskSaveDB.GetAchieveAllCoin,
            });
        }

        // ---- the rules they rest on ----

        [Fact]
        public void OnTheNewMapTheAlbumShowsAndPaysTheNewMapsFishAndCoins()
        {
            // Each map keeps its own coin total: 500 on the old map and 1000 on the new one.
            PlayerAccountDB.SetAllCoin(500);
            PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(1000);
            // Fish 4 is new on the old map only and fish 3 is new on the new map, so on the new
            // map only cell 3 gets the new mark.
            NewFishDB.Instance.SaveTime(new List<int> { 4 });
            OwnNewMapFishIdDB.Instance.SaveTime(new List<int> { 3 });
            NewMapNewFishDB.Instance.SaveTime(new List<int> { 3 });
            Enter(true);
            Click("ClickFishHomeBtn");
            Assert.Contains("FishHomePanel/m_CurrentCoinText: 1000", Shown());
            Assert.True(Cell(3).m_NewRed.activeSelf && !Cell(4).m_NewRed.activeSelf);

            Click("cell_3/ClickFish");
            Wait(2);
            // Viewing fish 3 pays 8 times its value into the new map's total and leaves the old
            // total at 500; a value of 10 gives 1080.
            Assert.Equal((500L, 1000 + Value(3) * 8), (PlayerAccountDB.GetAllCoin, PlayerAccountDB_NewMap.GetTheCoreMapAllCoin));
        }

        [Theory]
        [InlineData(1, false)]
        [InlineData(2, true)]
        public void TheAlbumArrowShowsAfterTheTutorialUntilTheListIsScrolled(int firstGetNewFish, bool shown)
        {
            // A count of 1 leaves the tutorial due and hides the arrow; a count of 2 shows it.
            FirstGetNewFish(firstGetNewFish);
            Enter(false);
            Click("ClickFishHomeBtn");
            var arrow = CreatHomeFish.Instence.JianTouObj;
            Assert.Equal(shown, arrow.activeSelf);
            // A drag up the screen scrolls the list.
            Input.mousePosition = new Vector3(540, 600, 0);
            // Holds the button at y 600 for one frame, moves to 900 and releases: a 300-pixel
            // drag.
            Input.SetMouseButton(true);
            Wait(0.02f);
            Input.mousePosition = new Vector3(540, 900, 0);
            Wait(0.1f);
            Input.SetMouseButton(false);
            Click("FishHomePanel/ReturnBtn");
            Click("ClickFishHomeBtn");
            // Reopening the album hides the arrow in both cases, and HaveShouShi is saved as 1
            // only in the row where the arrow had been shown.
            Assert.False(arrow.activeSelf);
            Assert.Equal(shown ? 1 : 0, PlayerAccountDB.GetHaveShouShi);
        }

        [Fact]
        public void TheAlbumsFishSwimToEachEdgeAndTurn()
        {
            Enter(false);
            Click("ClickFishHomeBtn");
            // The first cell's x is sampled every frame for 1500 frames, 30 s, long enough to
            // reach both edges.
            var cell = Cell(1).transform;
            var xs = new List<float>();
            for (int i = 0; i < 1500; i++)
            {
                Wait(0.02f);
                xs.Add(cell.localPosition.x);
            }
            // The fish reaches between 345 and 346 on each side and turns there.
            Assert.InRange(xs.Min(), -346, -345);
            Assert.InRange(xs.Max(), 345, 346);
        }

        [Theory]
        [InlineData("SoundSwitch")]
        [InlineData("MusicSwitch")]
        public void ASwitchMovesItsKnobAndSavesItsSetting(string name)
        {
            Enter(false);
            // Picks the switch by object name, since both switches are UIButton_SingleBox.
            var box = PlayerLoop.Roots().SelectMany(r => r.GetComponentsInChildren<UIButton_SingleBox>()).First(b => b.name == name);
            // On means the knob at x 48 with the open colour; off means x -48 with the close
            // colour.
            Assert.Equal((48f, box.Color_Open), (box.btnSound.transform.localPosition.x, box.btnSoundBG.color));
            Click(name + "/OnClick_btnSound");
            Assert.Equal((-48f, box.Color_Close), (box.btnSound.transform.localPosition.x, box.btnSoundBG.color));
            // Only the pressed switch's setting goes to 0, and the other stays 1.
            Assert.Equal(name == "SoundSwitch" ? (0, 1) : (1, 0), (PlayerAccountDB.SettingSound, PlayerAccountDB.SettingMusic));
        }

        [Fact]
        public void SwitchingSoundAndMusicOffOnAMapSilencesThemAtOnce()
        {
            // With both map switches off, a button that would click plays no one-shot and the
            // background source is disabled.
            Enter(false);
            Click("SoundSwitch/OnClick_btnSound");
            Click("MusicSwitch/OnClick_btnSound");
            Click("ClickFishHomeBtn");
            Assert.Empty(VoiceContorller.Instence.m_SoundAudioSource.oneShots);
            Assert.False(VoiceContorller.Instence.m_BgAudioSource.enabled);
        }

        [Theory]
        [InlineData("DragShopBg/ReturnBtn", "Level_Shop")]
        [InlineData("DragShopBg/ClickStartBtn", "MainScene")]
        [InlineData(null, "Level_01")]
        public void TheMapsWaysOutLeadWhereTheirCodeSays(string button, string scene)
        {
            Enter(false);
            // The null row sends Button_5_GoMainPage through SendCommonEvent instead of clicking.
            if (button != null) Click(button);
            else SendCommonEvent.Instance.Send_GameUIEvent(new UIParameterInfo { ButtonCMD = AppConfig.Button_5_GoMainPage });
            // One frame lets the load run before the active scene is read.
            Wait(0.02f);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
    }
}
