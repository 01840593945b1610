/*
 * Checks that each map's depth, net and offline upgrades spend coins, raise the level stored in
 * PlayerPrefs and show the next price, for both the old map and the core map. Helpers pick the
 * account and controller by the newMap flag, store coins and then enter the map. Tests click
 * buttons by name, then read back PlayerPrefs, coin totals and which button objects are active.
 * The ad tests also set the SDK stub's video readiness and the network reachability.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The depth, net and offline upgrades of each map, their prices and the states of their buttons.</summary>
    public class UpgradeTests : GameTest
    {
        /// <summary>Enters a map holding that many of its coins.</summary>
        static void Enter(bool newMap, long coins)
        {
            // Coins are stored before the map is entered, so the buttons already reflect them when
            // it opens.
            if (newMap) PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(coins);
            else PlayerAccountDB.SetAllCoin(coins);
            Enter(newMap);
        }

        /// <summary>
        /// Reads the coin total of whichever map the flag picks, matching what Enter stored.
        /// </summary>
        static long Coins(bool newMap) { return newMap ? PlayerAccountDB_NewMap.GetTheCoreMapAllCoin : PlayerAccountDB.GetAllCoin; }

        static BuySetValue Depth(bool newMap)
        {
            return newMap ? UI_GameController_NewMap.Instence.Depth_buySetValue : UI_GameController.Instence.Depth_buySetValue;
        }

        [Theory]
        [InlineData(false, "ClickAddDepth", "DepthLevel", 1, 463, "m_DepthNeedText: 565")]
        [InlineData(false, "ClickAddNet", "NetLevel", 1, 463, "m_NetNeedText: 565")]
        [InlineData(false, "ClickAddLostCoin", "LostLevel", 1, 463, "m_LostNeedText: 565")]
        [InlineData(true, "ClickAddDepth", "TheCoreMapDepthLevel", 3, 690, "m_DepthNeedText: 842")]
        [InlineData(true, "ClickAddNet", "TheCoreMapNetLevel", 4, 842, "m_NetNeedText: 1027")]
        [InlineData(true, "ClickAddLostCoin", "TheCoreMapLostLevel", 3, 690, "m_LostNeedText: 842")]
        public void AnUpgradeTakesItsPriceRaisesThatMapsLevelAndShowsTheNextPrice(bool newMap, string button, string key, int level, long price, string next)
        {
            // For the first row, 1000 minus the 463 price leaves 537, and the next level's price
            // shown is 565.
            Enter(newMap, 1000);
            Click(button);

            Assert.Equal(level + 1, PlayerPrefs.GetInt(key));
            Assert.Equal(1000 - price, Coins(newMap));
            Assert.Contains(next, Shown());
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AtTheMaxLevelTheButtonShowsMaxAndBuysNothing(bool newMap)
        {
            // At level 60 the button shows its max object, a click buys nothing, and the coins
            // stay at 1000000.
            PlayerPrefs.SetInt(newMap ? "TheCoreMapDepthLevel" : "DepthLevel", 60);
            Enter(newMap, 1000000);

            Assert.True(Depth(newMap).m_MaxObj.activeSelf);
            Assert.False(Depth(newMap).m_coinObj.activeSelf);
            Assert.False(Scenes.Click("ClickAddDepth"));
            Assert.Equal(1000000, Coins(newMap));
        }

        /// <summary>Short of coins the button is greyed, unless an armed offer (three rounds long) and a ready video make it an ad.</summary>
        [Theory]
        [InlineData(0, 0, true, false)]
        [InlineData(1, 0, false, false)]
        [InlineData(1, 0, true, true)]
        [InlineData(1, 3, true, false)]
        public void ShortOfCoinsTheButtonIsGreyedOrOffersAnAd(int offer, int rounds, bool video, bool ad)
        {
            PlayerPrefs.SetInt("CanLookAd_Depth", offer);
            PlayerPrefs.SetInt("intervalRoundCount_Depth", rounds);
            ASCSDKInterface.Instance.videoReady = video;
            // 400 coins is below the 463 price of depth level 1, so the button cannot buy with
            // coins.
            Enter(false, 400);

            Assert.Equal(ad, Depth(false).m_AdObj.activeSelf);
            Assert.Equal(!ad, Depth(false).m_coinObj.activeSelf);
            Assert.Equal(ad, Depth(false).m_clickBtn.enabled);
            // The offer is kept only while fewer than three rounds have passed; the row with 3
            // rounds reads it back as 0.
            Assert.Equal(rounds < 3 ? offer : 0, PlayerAccountDB.GetCanLookAd_Depth);
        }

        [Theory]
        [InlineData(false, "CanLookAd_Depth", "DepthLevel", 1)]
        [InlineData(true, "CanLookAd_DepthTheCoreMap", "TheCoreMapDepthLevel", 3)]
        public void TheOfferedAdGivesTheLevelAndKeepsTheCoins(bool newMap, string offer, string key, int level)
        {
            PlayerPrefs.SetInt(offer, 1);
            ASCSDKInterface.Instance.videoReady = true;
            Enter(newMap, 400);
            // An ad gone by the time it is pressed (on the new map, the network gone) leaves no
            // request that the next ad, the result's, would grant.
            ASCSDKInterface.Instance.videoReady = newMap;
            if (newMap) Application.internetReachability = NetworkReachability.NotReachable;
            Click("ClickAddDepth");
            ASCSDKInterface.Instance.videoReady = true;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Ui(newMap).m_OverPanel.SetActive(true);
            Wait(0.1f);
            // Whichever of the two result buttons can be clicked is clicked, which plays the
            // result screen's ad.
            Assert.True(Scenes.Click("ClickDoubleBtn") || Scenes.Click("ClickThreeBtn"));
            Wait(3);
            // The default is the starting level, so a missing key also counts as unchanged.
            Assert.Equal(level, PlayerPrefs.GetInt(key, level));
            Click("ClickAddDepth");

            // After exactly two videos, the second upgrade press grants one level, clears the
            // offer and spends no coins.
            Assert.Equal(2, ASCSDKInterface.Instance.videoCount);
            Assert.Equal(level + 1, PlayerPrefs.GetInt(key));
            Assert.Equal(0, PlayerPrefs.GetInt(offer));
            Assert.Equal(400, Coins(newMap));
            Assert.False(Depth(newMap).m_AdObj.activeSelf);
        }
    }
}
