// What follows a round on both maps: the result panel's ad multipliers and the rating prompt, the
// flying fish's double button, the mystery box, the boss's tap fight on the hook and its prize.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static partial void Results(MonoBehaviour ui, bool newMap)
        {
            dynamic c = ui;
            var over = canvas.Find("OverPanel").GetComponent<UI_OverScript>();
            over.m_DoubleCoin = Btn(over.transform, over.ClickDoubleBtn).gameObject;
            over.m_ThreeCoin = Btn(over.transform, over.ClickThreeBtn).gameObject;
            var star = Add<GooglePlayComment>("StarPanel", canvas, false);
            Btn(star.transform, star.Commennt);
            over.m_StarPanel = star.gameObject;

            // The double button is the one the fly fish's panel shows only while a video is ready.
            dynamic fly = canvas.Find("ControllerFlyFish").GetComponent<MonoBehaviour>();
            fly.m_doubleBtnObj = ((Button)fly.m_collectFlyDoubleCoin).gameObject;

            // The box's three buttons are the objects it shows and hides; its looks: 0 open, 1 shut, 2
            // prize. The new map's prize pictures are hidden from the inspector, so its list stays empty.
            var box = newMap ? (MonoBehaviour)Add<UI_ControllerBox_NewMap>("OpenBoxPanel", canvas, false) : Add<UI_ControllerBox>("OpenBoxPanel", canvas, false);
            dynamic b = box;
            b.m_LookAd = Btn(box.transform, Handler(box, "ClickLookAdOpenBox")).gameObject;
            b.m_Fangqi = Btn(box.transform, Handler(box, "ClickCansle")).gameObject;
            b.m_ClickToOver = Btn(box.transform, Handler(box, "ClickToOver")).gameObject;
            if (!newMap) b.AwardList = Many(6, i => Go("Award" + i, box.transform, false));
            b.m_CommonList = Many(3, i => Go("Box" + i, box.transform, false));
            b.m_ChriList = Many(3, i => Go("ChriBox" + i, box.transform, false));
            c.m_OpenBoxPanel = box.gameObject;

            // Start adds ClickToOver to the collect button.
            var award = Add<BossAwardScript>("BossAwardPanel", canvas, false);
            award.m_CollectBtn = Add<Button>("ClickToOver", award.transform);
            award.AwardList = Many(6, i => Go("Award" + i, award.transform, false));
            c.m_BossAwardPanel = award.gameObject;

            // The boss fight's panel: Start adds the tap handler to its button.
            var gou = ((Transform)c.m_YuGou).GetComponent<Gou>();
            gou.m_bossPanelObj = Go("BossPanel", canvas, false);
            gou.m_ClickTapBtn = Add<Button>("ClickTapCapchBossBtn", gou.m_bossPanelObj.transform);
            gou.m_bossBloodSlider = Add<Slider>("BossBlood", gou.m_bossPanelObj.transform);
            gou.m_hintClickDownBossObj = Go("HintClickDownBoss", gou.m_bossPanelObj.transform, false);
        }
    }
}
