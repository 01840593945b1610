/*
 * Drives the two exchange panels by clicking their handlers by name and waiting, then checks the
 * balances left in both maps' accounts and the texts on screen. Each test sets the coins first,
 * then loads the world map or enters the new map, then clicks through the panel.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The world map's exchange between the maps (unlocked for coins) and the new map's exchange for tokens.</summary>
    public class ExchangeTests : GameTest
    {
        /// <summary>
        /// The coins are set before Enter, so the map is entered already holding them.
        /// </summary>
        static void EnterNewMap(long coins)
        {
            PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(coins);
            Enter(true);
        }

        /// <summary>Holds a button down (its pointer-down handler), waits, and lets go (its pointer-up handler).</summary>
        static void Hold(string down, string up, float seconds)
        {
            // The pointer-down and pointer-up handlers are both called as clicks; the wait between
            // them is the time the button counts as held.
            Click(down);
            Wait(seconds);
            Click(up);
        }

        [Fact]
        public void TheUnlockedExchangeMovesCoinsFromOneMapToTheOther()
        {
            // With 1020 coins the unlock leaves 20, so it costs 1000; two taps of + then ask for
            // those 20 coins and give 14 new-map coins.
            PlayerAccountDB.SetAllCoin(1020);
            Load("Level_map");
            Wait(0.1f);
            // Before the unlock the lock button does not take the click, and Scenes.Click reports
            // that as false.
            Assert.False(Scenes.Click("ClickLockBtn"));
            Click("ClickUnlockBtn");
            Click("ClickConfirmBtn");
            Assert.Equal(1, PlayerAccountDB.GetUnlockExShop);
            Assert.Equal(20, PlayerAccountDB.GetAllCoin);

            Click("ClickLockBtn");
            Click("ClickAddBtn");
            Click("ClickAddBtn");
            Assert.Contains("m_currentNeedCoinCountText: 20", Shown());
            Click("ClickExchangeBtn");
            Assert.Equal(0, PlayerAccountDB.GetAllCoin);
            Assert.Equal(14, PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);

            // ChangeMapAdd turns the trade the other way; Max spends 10 of the 14 new-map coins
            // for 7 coins, which leaves 4.
            Click("ClickChangeMapAdd");
            Click("ClickMaxBtn");
            Click("ClickExchangeBtn");
            Assert.Equal(7, PlayerAccountDB.GetAllCoin);
            Assert.Equal(4, PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
            Assert.Contains("UI_Level_Map/m_allCoinText: 7", Shown());
        }

        [Fact]
        public void TheExchangeStaysLockedShortOfItsPrice()
        {
            // One coin short of the 1000 the unlock takes, so confirm does not take the click and
            // nothing is spent or unlocked.
            PlayerAccountDB.SetAllCoin(999);
            Load("Level_map");
            Wait(0.1f);
            Click("ClickUnlockBtn");

            Assert.False(Scenes.Click("ClickConfirmBtn"));
            Assert.False(Scenes.Click("ClickLockBtn"));
            Assert.Equal(0, PlayerAccountDB.GetUnlockExShop);
            Assert.Equal(999, PlayerAccountDB.GetAllCoin);
        }

        [Fact]
        public void NewMapCoinsAreTradedForTokens()
        {
            // With 35000 coins, two + taps trade 20000 for 2 tokens and leave 15000.
            EnterNewMap(35000);
            Click("ClickEXchangeBtn");
            Click("ClickAddBtn");
            Click("ClickAddBtn");
            Click("ClickExchangeBtn");

            Assert.Equal(2, PlayerAccountDB.GetAllTokenCoin);
            Assert.Equal(15000, PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
            Assert.Contains("UI_GameController/m_CurrentTokenCoinText: 2", Shown());
        }

        /// <summary>Held, + counts up to all that the coins pay for, as Max does, and - back down to zero.</summary>
        [Theory]
        [InlineData("Level_map", 20, "m_currentOtherMapCanExCoinCountText: 14", "m_currentNeedCoinCountText: 20")]
        [InlineData("Level_NewMap", 30000, "m_currentCanExTokenCoinCountText: 3", "m_currentNeedCoinCountText: 30K")]
        public void HoldingPlusStopsAtWhatTheCoinsPayForAndMinusAtZero(string scene, long coins, string count, string need)
        {
            if (scene == "Level_map")
            {
                // Marks the exchange unlocked straight in the prefs, so the test opens the panel
                // without paying for it.
                PlayerPrefs.SetInt("UnlockExShop", 1);
                PlayerAccountDB.SetAllCoin(coins);
                Load(scene);
                Wait(0.1f);
                Click("ClickLockBtn");
            }
            else
            {
                EnterNewMap(coins);
                Click("ClickEXchangeBtn");
            }
            // After two seconds held the count sits at its cap: 14 for 20 coins on the old map, 3
            // tokens for 30000 on the new, shown as 30K.
            Hold("AddFingerDown", "AddFingerUp", 2);
            Assert.Contains(count, Shown());
            Assert.Contains(need, Shown());
            Click("ClickMaxBtn");
            Assert.Contains(count, Shown());

            Hold("DownFingerDown", "DownFingerUp", 2);
            // The label is taken from the text before the colon, so one check serves both maps'
            // count texts.
            Assert.Contains(count.Split(':')[0] + ": 0", Shown());
            Assert.Contains("m_currentNeedCoinCountText: 0", Shown());
        }
    }
}
