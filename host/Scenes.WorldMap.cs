// The world map (Level_map): a card for each map with its lock, offline earnings and boss badge,
// the boat that moves between the cards, and the loading canvas whose GameLogin loads the chosen
// map and survives the scene change until the load is done.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void Level_map()
        {
            Common();
            var map = Add<UI_Level_Map>("UI_Level_Map", canvas);
            Transform m = map.transform;
            // The return button enters the current map: OnEnable adds ClickEnterBtn to it.
            map.m_returnBtn = Add<Button>("ClickEnterBtn", m);
            map.m_allCoinText = Add<Text>("m_allCoinText", m);
            map.m_allNewMapCoinText = Add<Text>("m_allNewMapCoinText", m);
            map.m_boatObj = Go("Boat", m);
            map.m_boatAnimator = map.m_boatObj.AddComponent<Animator>();
            map.m_oldSprite = Art("Loading old map");
            map.m_newSprite = Art("Loading new map");
            map.m_mapItemList = Many(2, i => MapCard(m, i + 1));

            var loadingCanvas = Add<Canvas>("LoadingCanvas", null);
            loadingCanvas.transform.localScale = new Vector3(PixelSize, PixelSize, 1);
            map.m_loadingPanel = Go("LoadingPanel", loadingCanvas.transform, false);
            var login = map.gameLogin = map.m_loadingPanel.AddComponent<GameLogin>();
            login.m_canvaObj = loadingCanvas.gameObject;
            login.m_login_panel = (RectTransform)map.m_loadingPanel.transform;
            login.m_game_panel = (RectTransform)Go("GamePanel", map.m_loadingPanel.transform).transform;
            map.m_loadImage = Add<Image>("m_loadImage", map.m_loadingPanel.transform);
            map.m_rateImage = login.m_loadingRate = Add<Image>("m_loadingRate", map.m_loadingPanel.transform);
            login.m_rateLoadingText = Add<Text>("m_rateLoadingText", map.m_loadingPanel.transform);
            MapExchange(map);
            Wire();
        }

        /// <summary>A map card: the unlocked side (offline earnings, boss badge, enter button) and the locked side (hint).</summary>
        static Map_Item MapCard(Transform parent, int id)
        {
            var card = Add<Map_Item>("Map_Item" + id, parent);
            Transform t = card.transform;
            card.ItemId = id;
            card.m_bgBtn = Add<Button>("ClickBgBtn", t);
            card.m_lockObj = Go("Unlocked", t);
            card.m_earnBgObj = Go("EarnBg", card.m_lockObj.transform, false);
            card.m_offlineCoinText = Add<Text>("m_offlineCoinText", card.m_earnBgObj.transform);
            card.m_bossObj = Go("Boss", card.m_lockObj.transform, false);
            card.m_bossImage = Add<Image>("m_bossImage", card.m_bossObj.transform);
            card.m_bossTimerText = Add<Text>("m_bossTimerText", card.m_bossObj.transform);
            card.m_commonBossSprite = Art("Boss 701");
            card.m_heightBossSprite = Art("Boss 702");
            card.m_enterBtn = Add<Button>("ClickEnterBtn", card.m_lockObj.transform, false);
            card.m_enterBtnObj = card.m_enterBtn.gameObject;
            card.m_unlockObj = Go("Locked", t, false);
            card.m_hintBtn = Add<Button>("ClickHintBtn", card.m_unlockObj.transform);
            card.m_unlockBgObj = Go("Hint", card.m_unlockObj.transform, false);
            return card;
        }
    }
}
