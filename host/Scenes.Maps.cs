// The two fishing maps: the old map (Level_Shop) and the new map (Level_NewMap). Their controllers
// are twins with the same inspector fields, so one builder serves both. Each feature's panels are
// built by its own part (Shops, Tasks, Offline, Extras), in the files beside this one.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void Level_Shop() { Map(false); }
        static void Level_NewMap() { Map(true); }

        static partial void Results(MonoBehaviour ui, bool newMap);
        static partial void Shops(MonoBehaviour ui, bool newMap);
        static partial void Tasks(MonoBehaviour ui, bool newMap);
        static partial void Offline(MonoBehaviour ui, bool newMap);
        static partial void Extras(MonoBehaviour ui, bool newMap);

        static void Map(bool newMap)
        {
            Common();
            MonoBehaviour controller = newMap ? Add<UI_GameController_NewMap>("UI_GameController", canvas) : Add<UI_GameController>("UI_GameController", canvas);
            dynamic ui = controller;
            ui.Net_buySetValue = Upgrade(controller, 1, "ClickAddNet");
            ui.Depth_buySetValue = Upgrade(controller, 2, "ClickAddDepth");
            ui.Lost_buySetValue = Upgrade(controller, 3, "ClickAddLostCoin");
            dynamic move = newMap ? Add<BgMove_NewMap>("BgMove", canvas) : (MonoBehaviour)Add<BgMove>("BgMove", canvas);
            var bg = Add<Image>("Bg", canvas).rectTransform();
            bg.localPosition = new Vector3(0, 386, 0);
            move.m_bg = bg;
            move.m_DepthTextObj = Go("DepthText", canvas, false);
            move.m_DepthTest = Add<Text>("m_DepthTest", ((GameObject)move.m_DepthTextObj).transform);
            Round(controller, move, bg, newMap);

            var over = Add<UI_OverScript>("OverPanel", canvas, false);
            over.m_flyCoinPrefab = Prefab<Animator>("FlyCoin");
            ui.m_OverPanel = over.gameObject;
            var picture = Add<UI_NewPicture>("PicturePanel", canvas, false);
            picture.m_ContnueBtn = Btn(picture.transform, picture.ClickContinueBtn).gameObject;
            ui.m_PicturePanel = picture.gameObject;
            dynamic fly = newMap ? Add<ControllerFlyFish_NewMap>("ControllerFlyFish", canvas) : (MonoBehaviour)Add<ControllerFlyFish>("ControllerFlyFish", canvas);
            Transform f = fly.transform;
            fly.m_commonFlyFishBtn = Add<Button>("CommonFlyFish", f, false);
            fly.m_goldFlyFishBtn = Add<Button>("GoldFlyFish", f, false);
            fly.m_FlyFishList = new List<GameObject> { fly.m_commonFlyFishBtn.gameObject, fly.m_goldFlyFishBtn.gameObject };
            Transform flyPanel = (fly.m_FlyFishPanelObj = Go("FlyFishPanel", f, false)).transform;
            fly.m_collectFlyCoin = Add<Button>("ClickCollectBtn", flyPanel);
            fly.m_collectFlyDoubleCoin = Add<Button>("ClickCollectDouble", flyPanel);
            fly.m_AddCoinText = Add<Text>("m_AddCoinText", flyPanel);
            fly.m_CollectMoreText = Add<Text>("m_CollectMoreText", flyPanel);

            Add<ControllerDayTask>("ControllerDayTask", canvas);
            Add<ControllerAchiveTask>("ControllerAchiveTask", canvas);
            if (newMap) Add<OffLine_newMap>("OffLine", canvas);
            else Add<OffLine>("OffLine", canvas);
            Results(controller, newMap);
            Shops(controller, newMap);
            Tasks(controller, newMap);
            Offline(controller, newMap);
            Extras(controller, newMap);
            Wire();
        }

        /// <summary>
        /// The round's pieces. The hook hangs 840 below the line's top; while the line hangs from the
        /// canvas (at 840) the hook is at the screen's centre. Fish lie 100 a metre below the
        /// background's depth zero, so a fish meets the hook when the depth shown is its own.
        /// </summary>
        static void Round(MonoBehaviour controller, dynamic move, RectTransform bg, bool newMap)
        {
            dynamic ui = controller;
            var fishRoot = Go("SceneFish", bg);
            fishRoot.transform.localPosition = new Vector3(0, -1100, 0);
            var creat = Add<ControllerCreatFish>("ControllerCreatFish", canvas);
            creat.m_SceneFishTransform = fishRoot.transform;
            creat.m_TX_x = creat.m_TX_z = creat.m_TX_d = PlayerLoop.Prefab("FishEffect");

            move.m_Box = Fish(401).Clone(bg);
            move.m_bossList = new List<GameObject> { Fish(701).Clone(bg), Fish(702).Clone(bg) };
            var unlock = Add<UnlockNewMapTenFish>("UnlockNewMapTenFish", canvas);
            // The unlock fish hang in a holder that ShowNewFish moves to the round's depth.
            unlock.m_FishPanstTransform = Go("UnlockFish", bg).transform;
            unlock.AllFishList = Many(10, i => Fish(601 + i).Clone(unlock.m_FishPanstTransform));

            var hookOnBg = Go("HookOnBg", bg);
            hookOnBg.transform.localPosition = new Vector3(0, 140, 0);
            ui.m_pansentBg = hookOnBg.transform;
            ui.m_pansentCanvas = ui.m_Canvas = canvas;
            // The line and hook wake at each dive (SetXianAndGouPansent), as Gou's per-cast reset expects.
            GameObject line = ui.m_YuXianAndGou = Go("YuXianAndGou", hookOnBg.transform, false);
            line.transform.localPosition = new Vector3(0, -840, 0);
            var rope = Add<Rope>("Rope", line.transform);
            rope.m_line = rope.gameObject.AddComponent<LineRenderer>();
            rope.m_line.positionCount = 2;
            var hook = Add<RopePointToBase>("Hook", rope.transform);
            var top = Add<RopePointToBase>("Top", rope.transform);
            rope.m_tra = rope.m_fishTran = hook.transform;
            rope.rp = hook;
            rope.m_firstRp1 = top;
            var gou = hook.gameObject.AddComponent<Gou>();
            gou.m_GouBoxCollider = hook.gameObject.AddComponent<BoxCollider2D>();
            gou.m_GouBoxCollider.size = new Vector2(100, 100);
            gou.m_firstRp1 = top;
            gou.PicturePstList = Many(3, i => Go("PicturePst" + i, hook.transform).transform);
            gou.m_PointPrefab = Prefab<SpRopePoint>("RopePoint");
            gou.m_CoinPrefab = ui.m_CoinPrefab = Coin("Coin");
            gou.m_SpecialFishCoinPrefab = ui.m_SpecialFishCoinPrefab = Coin("SpecialCoin");
            gou.m_BestFishCoinPrefab = ui.m_BestFishCoinPrefab = Coin("BestCoin");
            gou.m_bossSpriteList = Many(2, i => Art("Boss " + (701 + i)));
            ui.m_YuGou = hook.transform;
            ui.m_FishPictureObj = Go("FishPicture", hook.transform);
            ((GameObject)ui.m_FishPictureObj).AddComponent<Animator>();
            ui.PowerResultSpriteList = Many(4, i => Art("Power " + i));

            // The rod control reads Gou.Instence every tick: it lives on the line, so it starts with the hook.
            var ctrl = line.AddComponent<SimplePlayerCtrl>();
            ctrl.m_targetTran = hook.transform;
            ctrl.m_lastRP = Add<RopePoint>("LastRopePoint", line.transform);
            // The drag is read in world units and moves the hook in canvas pixels: the hook follows the finger.
            ctrl.m_sensitivity = 1 / PixelSize;
            var drag = Add<DragShopBg>("DragShopBg", canvas);
            drag.m_UIPanelTra = Add<Image>("UIPanel", canvas).rectTransform();
            drag.m_UIPanelTra.sizeDelta = new Vector2(1080, 1920);
            // The new map's scene has no button back to the old map's: a hidden one keeps Wire from adding it.
            if (newMap) Add<Button>("ReturnBtn", drag.transform, false);

            var player = Add<ControllerPlayerCreat>("ControllerPlayerCreat", canvas);
            player.m_NvPlayerPrefab = Player("PlayerNv");
            player.m_NanPlayerPrefab = Player("PlayerNan");
            player.m_ChriManPlayerPrefab = Player("PlayerChriMan");
        }

        /// <summary>A fishing role: one child a rod (or boat), each with its four poses (idle, two casting, the catch).</summary>
        static GameObject Player(string name)
        {
            var p = PlayerLoop.Prefab(name);
            for (int rod = 0; rod < 15; rod++)
                Add<ControllerFishRod>("Rod" + rod, p.transform, false).PlayerList = Many(4, i => Go("Pose" + i, p.transform.GetChild(rod)));
            return p;
        }

        /// <summary>An upgrade (1 net, 2 depth, 3 offline): its button is the controller's handler.</summary>
        static BuySetValue Upgrade(MonoBehaviour controller, int id, string handler)
        {
            var buy = Add<BuySetValue>(handler + "Value", controller.transform);
            buy.id = id;
            buy.m_clickBtn = Btn(buy.transform, Handler(controller, handler));
            return buy;
        }

        static UnityAction Handler(MonoBehaviour target, string method)
        {
            return (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method);
        }

        static GameObject Coin(string name) { return Prefab<ChangeImageToNum>(name).gameObject; }

        static RectTransform rectTransform(this Graphic g) { return (RectTransform)g.transform; }

        /// <summary>An inactive copy of a prefab under parent, as a scene's own object.</summary>
        static GameObject Clone(this GameObject prefab, Transform parent)
        {
            var go = UnityEngine.Object.Instantiate(prefab, parent);
            go.name = prefab.name;
            go.SetActive(false);
            return go;
        }
    }
}
