// The offline earnings panel of each map, the button to the world map, the event's button, and the
// new map's unlock panel with the ten unlock fish it shows.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static partial void Offline(MonoBehaviour ui, bool newMap)
        {
            dynamic c = ui;
            var offline = newMap ? (MonoBehaviour)canvas.Find("OffLine").GetComponent<OffLine_newMap>() : canvas.Find("OffLine").GetComponent<OffLine>();
            dynamic off = offline;
            var panel = Go("OffLinePanel", offline.transform, false);
            off.m_OffLinePanel = panel;
            off.m_AddLineCoinText = Add<Text>("m_AddLineCoinText", panel.transform);
            off.m_OffLineCoinText = Btn(panel.transform, Handler(offline, "ClickCollectBtn")).gameObject.AddComponent<Text>();
            off.m_doubleBtnObj = Btn(panel.transform, Handler(offline, "ClickCollectDouble")).gameObject;

            // Awake adds ClickGoMapSence to this button.
            c.m_goMapBtn = Add<Button>("ClickGoMapSence", ui.transform);
            c.m_unlockMapBtn = Btn(ui.transform, Handler(ui, "ClickUnlockMapBtn")).gameObject;
            // The event's button is m_ChriBtn itself: OnEnable hides it once the event's days are over.
            c.m_ChriBtn = Btn(ui.transform, Handler(ui, "ClickChriBtn")).gameObject;
            var unlock = Add<ControllerUnlockNewMap>("UnlockNewMapPanel", canvas, false);
            Transform u = unlock.transform;
            unlock.m_AllFishObjList = Many(10, i =>
            {
                var fish = Go("UnlockFish" + (601 + i), u, false);
                Add<Text>("Name", fish.transform).text = "Map Fish " + (i + 1);
                return fish;
            });
            unlock.m_AllFishAnimatorList = unlock.m_AllFishObjList.ConvertAll(f => f.AddComponent<Animator>());
            // Start adds the handlers to these buttons.
            unlock.m_OkObj = Go("OkObj", u);
            unlock.m_OkBtn = Add<Button>("ClickReturnAndOKBtn", unlock.m_OkObj.transform);
            unlock.m_LookAdObj = Go("LookAdObj", u, false);
            unlock.m_LookAdBtn = Add<Button>("ClickCheckLookAds", unlock.m_LookAdObj.transform);
            unlock.m_lookAdCountText = Add<Text>("m_lookAdCountText", unlock.m_LookAdObj.transform);
            unlock.m_CheckObj = Go("CheckObj", u, false);
            unlock.m_CheckBtn = Add<Button>("ClickCheckBtn", unlock.m_CheckObj.transform);
            unlock.m_ReturnBut = Add<Button>("ReturnBtn", u);
            c.m_UnlockNewMapPanel = unlock.gameObject;
            canvas.Find("UnlockNewMapTenFish").GetComponent<UnlockNewMapTenFish>().m_UnlockNewMapPanel = unlock.gameObject;
            // The result panel flies the unlock fish just caught.
            var over = ((GameObject)c.m_OverPanel).GetComponent<UI_OverScript>();
            over.m_ActivityFishObjPrefab = Prefab<Animator>("ActivityFish", p => Add<Image>("Image", p.transform)).gameObject;
            over.ActivityFishSpriteList = Many(10, i => Art("Fish " + (601 + i)));
        }
    }
}
