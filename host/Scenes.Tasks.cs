// The task panel of both maps, opened by the task button (ClickTaskBtn) and closed by the daily
// tasks' return button: on the old map the panel is also the level task list (Panel_SelectLevel,
// one SelectLevelCell a level); on both maps it holds the three daily tasks and one achievement
// card a achievement of the map (ControllerTaskPanel lays them into its slots), and the claim
// dialog (GotTaskAward) that every claim goes through.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static partial void Tasks(MonoBehaviour ui, bool newMap)
        {
            dynamic c = ui;
            var dayTask = canvas.GetComponentInChildren<ControllerDayTask>();
            var achive = canvas.GetComponentInChildren<ControllerAchiveTask>();
            var taskBtn = Btn(ui.transform, Handler(ui, "ClickTaskBtn"));
            achive.m_RedPointObj = Go("RedPoint", taskBtn.transform, false);

            var panel = Go("TaskPanel", dayTask.transform, false);
            c.m_TaskPanel = panel;
            dayTask.m_TaskPanel = panel;
            dayTask.m_TaskReturnBrn = Btn(panel.transform, dayTask.ClickReturnBtn);
            if (!newMap) LevelList(panel);

            var tasks = Add<ControllerTaskPanel>("ControllerTaskPanel", panel.transform);
            Transform t = tasks.transform;
            tasks.m_TaskPanel = panel.transform;
            tasks.m_getAllAwardObj = Go("GetAllAward", t, false);
            tasks.m_getAllClickBtn = Add<Button>("ClickLookAdToDouble", tasks.m_getAllAwardObj.transform);
            var dayTitle = Go("DayTitle", t);
            var achiveTitle = Go("AchiveTitle", t);
            tasks.m_dayTitle = dayTitle.transform;
            tasks.m_achiveTitle = achiveTitle.transform;
            tasks.m_ItemPansentTransformList = Many(31, i => Go("Slot" + i, t).transform);
            var coins = Many(2, i => Art("Task coin " + i));
            var greyCoins = Many(2, i => Art("Task grey coin " + i));
            tasks.m_coinSpriteList = coins;
            var coinAnimator = Prefab<Animator>("TaskCoin", a => { for (int i = 0; i < 7; i++) Add<Image>("Coin" + i, a.transform); });
            tasks.m_CoinAnimator = coinAnimator;
            var dialog = Add<GotTaskAward>("AddCoinPanel", panel.transform, false);
            tasks.m_AddCoinPanel = dialog.gameObject;
            tasks.m_GotTaskAward = dialog;
            var allCoin = Add<Text>("m_AllCoinText", panel.transform);

            for (int i = 0; i < 3; i++)
            {
                var day = Add<DayTaskItem>("DayTask" + i, t);
                day.dayTaskIndex = i;
                TaskItem(day, dialog, allCoin, coins, greyCoins, dayTitle, coinAnimator);
            }
            var table = Resources.Load<GameAchieveTaskDataTable>("GameAchieveTaskDataTable").AchieveTaskDataTable;
            foreach (var info in table)
                if ((info.mapType == e_mapType.e_newMap) == newMap)
                    TaskItem(Add<AchiveTaskItem>("AchiveTask" + info.Id, t), dialog, allCoin, coins, greyCoins, achiveTitle, coinAnimator).SelfId = info.Id;
        }

        /// <summary>
        /// A daily task or achievement card (the two have the same fields): its finished look holds
        /// the claim button and the reward, its unfinished look the greyed reward; every claim
        /// opens the one dialog and flies the coin prefab over the panel.
        /// </summary>
        static dynamic TaskItem(dynamic item, GotTaskAward dialog, Text allCoin, List<Sprite> coins, List<Sprite> greyCoins, GameObject title, Animator coin)
        {
            Transform t = item.transform;
            GameObject canGet = item.m_CanGetImageObj = Go("CanGet", t, false);
            item.m_DrawButton = Add<Button>("ClickGetAwardBtn", canGet.transform);
            item.m_awardCoinText = Add<Text>("m_awardCoinText", canGet.transform);
            item.m_coinImage = Add<Image>("m_coinImage", canGet.transform);
            GameObject notFinish = item.m_NotFinishImageObj = Go("NotFinish", t, false);
            item.m_CoinHuiText = Add<Text>("m_CoinHuiText", notFinish.transform);
            item.m_coinImage_Hui = Add<Image>("m_coinImage_Hui", notFinish.transform);
            item.m_AddCoinPanel = dialog.gameObject;
            item.m_GotTaskAward = dialog;
            item.m_AllCoinText = allCoin;
            item.m_coinSpriteList = coins;
            item.m_coinSpriteList_hui = greyCoins;
            item.m_DayTaskText = title;
            item.m_CoinAnimator = coin;
            item.m_TaskPanel = dialog.transform.parent;
            return item;
        }

        /// <summary>The old map's level task list: the task panel itself, its cells made from one prefab.</summary>
        static void LevelList(GameObject panel)
        {
            var list = panel.AddComponent<Panel_SelectLevel>();
            list.RowBgTransform = list.cellLevelPrefabParent_1 = Go("LevelList", panel.transform).transform;
            list.cell720Prefab = list.cell960Prefab = Prefab<SelectLevelCell>("LevelCell", cell =>
            {
                cell.m_CanGetImageObj = Go("CanGet", cell.transform, false);
                Btn(cell.m_CanGetImageObj.transform, cell.ClickGetAward);
                cell.m_ProgressObj = Go("Progress", cell.transform, false);
                cell.m_ProgressText1 = Add<Text>("m_ProgressText1", cell.m_ProgressObj.transform);
                cell.m_ProgressText2 = Add<Text>("m_ProgressText2", cell.m_ProgressObj.transform);
            });
        }
    }
}
