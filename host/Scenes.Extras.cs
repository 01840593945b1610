// The extras. On both maps: the sound and music switches, the fish album (aquarium) with one cell
// a fish, its arrow hint and coin pop-ups, and the first-catch tutorial. On the old map only, whose
// scripts they read: the survey (the result panel's m_SurveyPanel), the "new fish available" red
// dots, and the shop's item timelines (PlayableDirectorBO: no scene in the code holds it; it
// belongs beside the shop). On the title: the our-games links, the language switch on the settings
// page, texts in the saved language, and the look-and-feel parts that no scene in the code holds
// (letter spacing on the start label, the frame-rate text, the settings page's canvas order, the
// rabbit and the element that bounces around it).
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The album's fish, in its cells' order: the common fish, then the rare ones (as CreatHomeFish.FillLevel_Open numbers them).</summary>
        static readonly List<int> albumIds = Many(55, i => i < 50 ? i + 1 : i - 49 + 200);

        static partial void Extras(MonoBehaviour ui, bool newMap)
        {
            dynamic game = ui;
            Text coinText = game.m_CurrentCoinText;
            if (coinText == null) game.m_CurrentCoinText = coinText = Add<Text>("m_CurrentCoinText", ui.transform);
            var homeBtn = Btn(ui.transform, Handler(ui, "ClickFishHomeBtn"));
            Label(Switch(ui.transform, "SoundSwitch", 1).transform, 4);
            Label(Switch(ui.transform, "MusicSwitch", 2).transform, 5);

            // The tutorial: five pages; the next button shows on pages 1 to 4; the pointer hand
            // stays in the panel once the pages close.
            var guide = Go("ZhiYinPanel", canvas, false);
            var player = Add<ZhiYinPlayer>("ZhiYinPlayer", guide.transform);
            player.ZhiYinList = Many(5, i => Go("Page" + i, player.transform, false));
            player.BtnPanel = Go("BtnPanel", player.transform, false);
            Btn(player.BtnPanel.transform, player.ClickPanelBtn);
            player.m_Player = Go("Player", player.transform, false);
            player.jiantoushouzhi = Go("JianTouShouZhi", guide.transform, false);
            game.m_ZhiYinPanel = guide;
            game.m_ZhiYinPlayer = player;

            // The album: a scroll content of cells that swim left and right; child 0 of a cell is
            // its fish, child 1 its new marker.
            var home = Add<CreatHomeFish>("FishHomePanel", canvas, false);
            game.m_FishHomePanel = home.gameObject;
            home.m_ZhiYinPanel = guide;
            home.m_MainCoinText = coinText;
            home.AddCoinList = Many(3, i =>
            {
                var pop = PlayerLoop.Prefab("AddCoin" + (i + 1));
                Add<Text>("Text", pop.transform);
                return pop;
            });
            var content = Go("Content", home.transform);
            home.gameObject.AddComponent<ScrollRect>().content = (RectTransform)content.transform;
            home.cellLevelPrefabParent_1 = content.transform;
            home.JianTouObj = Go("JianTou", home.transform, false);
            content.AddComponent<ControllerJianTou>().jiantou = home.JianTouObj;
            home.cellFishPrefab = Prefab<UI_FishHomeData>("FishCell", c =>
            {
                c.SelfImage = Add<Image>("Fish", c.transform);
                c.m_NewRed = Go("NewRed", c.transform, false);
                c.gameObject.AddComponent<UI_FishHomeFreeMove>();
                c.DirctionBg = Go("DirctionBg", c.transform, false);
                c.m_FishImage = Add<Image>("m_FishImage", c.DirctionBg.transform);
                c.m_NameText = Add<Text>("m_NameText", c.DirctionBg.transform);
                c.m_SpecailImage = Add<Image>("m_SpecailImage", c.DirctionBg.transform, false);
                Go("RedDot", c.transform, false);
            });
            home.FishList = Many(albumIds.Count, i =>
            {
                var cell = Object.Instantiate(home.cellFishPrefab, content.transform);
                cell.gameObject.name = "cell_" + (i + 1);
                cell.transform.localPosition = new Vector3(i * 229 % 640 - 320, -440 - i * 120, 0);
                cell.GetComponent<UI_FishHomeFreeMove>().IsRight = i % 2 == 0;
                return cell;
            });
            if (newMap) return;

            // The red dots: one on the album button while any fish can be got, one on each such
            // fish's cell.
            var canGet = homeBtn.gameObject.AddComponent<JudgeCanGetNewFish>();
            canGet.FishIdList = new List<int>(albumIds);
            canGet.RedObj = Go("CanGetRed", homeBtn.transform, false);
            var redShow = home.gameObject.AddComponent<JugdeCanGetFishRedShow>();
            redShow.FishIdList = new List<int>(albumIds);
            redShow.AllRedList = home.FishList.ConvertAll(c => c.transform.Find("RedDot").gameObject);

            // The survey: four answers, the collect button greyed until one is picked.
            var survey = Add<SurveyQustion>("SurveyPanel", canvas, false);
            ((GameObject)game.m_OverPanel).GetComponent<UI_OverScript>().m_SurveyPanel = survey.gameObject;
            survey.AllTitleDirctionList = new List<string> { "Explore the sea", "Level up", "Earn coins", "Other" };
            survey.m_ShoujiHui = Go("ShoujiHui", survey.transform);
            survey.m_ShoujiBtn = Add<Button>("ClickCollect", survey.transform);
            for (int id = 1; id <= 4; id++)
            {
                var item = Add<SurveyItem>("SurveyItem" + id, survey.transform);
                item.id = id;
                item.m_surveyQustion = survey;
                item.m_btn = Add<Button>("Answer" + id, item.transform);
                item.m_dicText = Add<Text>("m_dicText", item.m_btn.transform);
            }

            var timelines = Add<PlayableDirectorBO>("PlayableDirectorBO", canvas);
            timelines.AnimList = Many(2, i => new AnimPlayableInfo { ID = 34 + i, Cur_PlayableDirector = Add<PlayableDirector>("Timeline" + (34 + i), timelines.transform) });
        }

        /// <summary>The title's extras, around its settings page and its our-games page.</summary>
        static void TitleExtras(UI_Game title, UI_Setting setting, UI_OurGame our)
        {
            title.Tx = our.Tx = Go("Tx", canvas);
            our.SuZiUrl = "https://example.com/games/suzi";
            our.PathUrl = "https://example.com/games/path";
            our.EggsUrl = "https://example.com/games/eggs";
            our.CreamUrl = "https://example.com/games/cream";
            var start = Btn(title.transform, title.StartGameBtn);
            Label(start.transform, 1).gameObject.AddComponent<TextSpacing>()._textSpacing = 4;

            setting.gameObject.AddComponent<Panel_GameSettings>();
            setting.gameObject.AddComponent<CanvasSetOrder>().order = 10;
            Label(setting.transform, 3);
            Label(Btn(setting.transform, Handler(setting.GetComponent<Panel_GameSettings>(), "OnClickChangeLuang")).transform, 6);

            Add<LineGenerator>("LineGenerator", canvas);
            var rabbit = Add<SkeletonAnimation>("Rabbit", canvas);
            rabbit.gameObject.AddComponent<PlayAnimRabbit>().attackAnimation1 = "daiji";
            var element = Add<GameElement>("Element", canvas);
            element.Player = rabbit.transform;
            var bounce = element.gameObject.AddComponent<TouchDie>();
            bounce.LeftMax = -2.5f;
            bounce.RightMax = 2.5f;
            bounce.BottomMax = -4.5f;
            bounce.TopMax = 4.5f;
        }

        /// <summary>A text in the saved language, entry id of the language table.</summary>
        static Text Label(Transform parent, int id)
        {
            var text = Add<Text>("Label", parent);
            text.gameObject.AddComponent<UIText_Language>().LanguageID = id;
            return text;
        }

        /// <summary>A two-state switch (1 sound, 2 music): its background and its knob; Wire adds its button.</summary>
        static UIButton_SingleBox Switch(Transform parent, string name, int id)
        {
            var box = Add<UIButton_SingleBox>(name, parent);
            box.ID = id;
            box.btnSoundBG = box.gameObject.AddComponent<Image>();
            box.btnSound = Add<Image>("Knob", box.transform);
            return box;
        }
    }
}
