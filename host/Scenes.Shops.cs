// The shops and the coin exchange: the old map's rod and role shop (UI_Shop), the new map's boat
// and prop shop (UI_NewMapShop) with its token exchange (ExchangeCoin), and on the world map the
// exchange between the maps (Item_ExShop, MapExchangeCoin). The upgrades are in Scenes.Maps.cs.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static partial void Shops(MonoBehaviour ui, bool newMap)
        {
            if (newMap) NewMapShop((UI_GameController_NewMap)ui);
            else OldMapShop((UI_GameController)ui);
        }

        /// <summary>
        /// The rod cells are copies of one prefab, one an id from the table; the three role cells
        /// (50, 51, 52) are the panel's own, one a page. Each cell's buy and use buttons are the
        /// objects its states show and hide.
        /// </summary>
        static void OldMapShop(UI_GameController ui)
        {
            var shop = Add<UI_Shop>("ShopPanel", canvas, false);
            ui.m_ShopPanel = shop.gameObject;
            shop.FishRodTransformParent = Go("FishRods", shop.transform).transform;
            shop.FishRodPrefab = Prefab<UI_FishRodData>("FishRodCell", c =>
            {
                c.m_UnpurchasedBtn = Btn(c.transform, c.ClickBuyBtn).gameObject;
                c.m_PurchasedNotUseBtn = Btn(c.transform, c.ClickUseBtn).gameObject;
            });
            shop.PlayerlList = Many(3, i =>
            {
                var role = Add<PlayerData>("Role" + (50 + i), shop.transform);
                role.m_UnpurchasedBtn = Btn(role.transform, role.ClickBuyBtn).gameObject;
                role.m_EquipObj = Btn(role.transform, role.ClickUseBtn).gameObject;
                return role;
            });
            Transform player1 = Go("Player1", shop.transform).transform, player2 = Go("Player2", shop.transform).transform;
            shop.Player_1ShopList = Many(14, i => Go("Rod" + (i + 1), player1));
            shop.Player_2ShopList = Many(14, i => Go("Rod" + (i + 1), player2));
            shop.RightBtn = Btn(shop.transform, shop.ClickRightBtn).gameObject;
            shop.LeftBtn = Btn(shop.transform, shop.ClickLeftBtn).gameObject;
        }

        /// <summary>
        /// The boats (101, 102) and the five props (the lit buy button is the prop's can-buy
        /// object), and the exchange of the map's coins for tokens.
        /// </summary>
        static void NewMapShop(UI_GameController_NewMap ui)
        {
            var shop = Add<UI_NewMapShop>("ShopPanel", canvas, false);
            ui.m_ShopPanel = shop.gameObject;
            shop.m_allFishBoatItemList = Many(2, i =>
            {
                var boat = Add<FishBoatItem>("Boat" + (101 + i), shop.transform);
                boat.m_UnpurchasedBtn = Btn(boat.transform, boat.ClickBuyBtn).gameObject;
                boat.m_EquipObj = Btn(boat.transform, boat.ClickUseBtn).gameObject;
                return boat;
            });
            shop.m_allNewPropList = Many(5, i =>
            {
                var prop = Add<NewPropItem>("Prop" + (i + 1), shop.transform);
                prop.m_buyBtn = Add<Button>("ClickBuyBtn", prop.transform);
                prop.m_canBuyObj = prop.m_buyBtn.gameObject;
                return prop;
            });
            shop.RightBtn = Btn(shop.transform, shop.ClickRightBtn).gameObject;
            shop.LeftBtn = Btn(shop.transform, shop.ClickLeftBtn).gameObject;

            var ex = Add<ExchangeCoin>("ExchangeCoinPanel", canvas, false);
            ui.m_ExchangeCoinPanel = ex.gameObject;
            ExchangeButtons(ex);
        }

        /// <summary>
        /// The world map's exchange: Item_ExShop, which unlocks it for coins, and the
        /// MapExchangeCoin panel it opens. Level_map's builder calls this with its UI_Level_Map.
        /// </summary>
        static void MapExchange(UI_Level_Map map)
        {
            var ex = Add<MapExchangeCoin>("MapExchangeCoinPanel", canvas, false);
            ExchangeButtons(ex);
            ex.m_mapIdAddBtn = Add<Button>("ClickChangeMapAdd", ex.transform);
            ex.m_mapIdDownBtn = Add<Button>("ClickChangeMapDown", ex.transform);

            var item = Add<Item_ExShop>("Item_ExShop", canvas);
            item.m_unlockObg = Go("m_unlockObg", item.transform);
            item.m_unlockBtn = Add<Button>("ClickUnlockBtn", item.m_unlockObg.transform);
            item.m_needCoinText = Add<Text>("m_needCoinText", item.m_unlockObg.transform);
            item.m_lockObj = Go("m_lockObj", item.transform);
            item.m_lockBtn = Add<Button>("ClickLockBtn", item.m_lockObj.transform);
            item.m_unlockExShopPanel = Go("UnlockExShopPanel", item.transform, false);
            item.m_needCoinText_1 = Add<Text>("m_needCoinText_1", item.m_unlockExShopPanel.transform);
            item.m_confirmBtn = Add<Button>("ClickConfirmBtn", item.m_unlockExShopPanel.transform);
            item.m_closeBtn = Add<Button>("ClickCloseBtn", item.m_unlockExShopPanel.transform);
            item.m_mapExCoinPanel = ex.gameObject;
            item.m_boatObj = ex.m_boatObj = map.m_boatObj;
        }

        /// <summary>The buttons both exchange panels have: + and - (held to repeat), min, max, exchange, close.</summary>
        static void ExchangeButtons(MonoBehaviour panel)
        {
            dynamic ex = panel;
            ex.m_addBtn = Held(panel.transform, "ClickAddBtn", Handler(panel, "AddFingerDown"), Handler(panel, "AddFingerUp"));
            ex.m_downBtn = Held(panel.transform, "ClickDwonBtn", Handler(panel, "DownFingerDown"), Handler(panel, "DownFingerUp"));
            ex.m_minBtn = Add<Button>("ClickMinBtn", panel.transform);
            ex.m_maxBtn = Add<Button>("ClickMaxBtn", panel.transform);
            ex.m_exchangeBtn = Add<Button>("ClickExchangeBtn", panel.transform);
            ex.m_closeBtn = Add<Button>("ClickCloseBtn", panel.transform);
        }

        /// <summary>A + or - button whose press and release (the pointer down and up handlers) start and stop the repeat.</summary>
        static Button Held(Transform parent, string name, UnityEngine.Events.UnityAction down, UnityEngine.Events.UnityAction up)
        {
            var b = Add<Button>(name, parent);
            Btn(b.transform, down);
            Btn(b.transform, up);
            return b;
        }
    }
}
