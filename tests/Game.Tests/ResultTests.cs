using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The result screen's collect (x1, or x2 and x3 through an ad), its interstitial and rating prompt, the flying fish, the ads' tips.</summary>
    public class ResultTests : RoundTest
    {
        static UI_OverScript Over(bool newMap) { return ((GameObject)Ui(newMap).m_OverPanel).GetComponent<UI_OverScript>(); }

        /// <summary>Plays a round to its result screen; the round's coins.</summary>
        static long Round(bool newMap)
        {
            Cast();
            ToResult(newMap);
            return PlayerAccountDB.GetCurrentCoin;
        }

        /// <summary>Opens the result screen of a round that earned 100, its offer rolled from seed.</summary>
        static void Result100(int seed)
        {
            Enter(false);
            PlayerAccountDB.SetCurrentCoin(100);
            Random.InitState(seed);
            UI_GameController.Instence.m_OverPanel.SetActive(true);
            Wait(0.1f);
        }

        [Fact]
        public void OnTheNewMapAWatchedAdCollectsTheRoundTwiceOrThrice()
        {
            ASCSDKInterface.Instance.videoReady = true;
            Enter(true);
            long earned = Round(true);
            int rate = Over(true).m_DoubleCoin.activeSelf ? 2 : 3;
            Click(rate == 2 ? "ClickDoubleBtn" : "ClickThreeBtn");
            Wait(3);

            Assert.Equal(earned * rate, Total(true));
            Assert.False(Over(true).gameObject.activeSelf);
        }

        /// <summary>Seed 2 rolls 77 (above 30: x2 offered), seed 1 rolls 24 (x3); only one of the two is offered.</summary>
        [Theory]
        [InlineData(2, "ClickDoubleBtn", 200)]
        [InlineData(1, "ClickThreeBtn", 300)]
        public void TheResultScreenOffersOneMultiplierAndPaysIt(int seed, string button, long coins)
        {
            ASCSDKInterface.Instance.videoReady = true;
            Result100(seed);

            Assert.Single(new[] { Over(false).m_DoubleCoin, Over(false).m_ThreeCoin }, b => b.activeSelf);
            Click(button);
            Assert.Equal(coins, PlayerAccountDB.GetAllCoin);
        }

        /// <summary>The ad offered when the screen opened has gone by the time it is pressed, or the network has.</summary>
        [Theory]
        [InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, "m_AdFailedTip/Label: ")]
        [InlineData(NetworkReachability.NotReachable, "m_NoNetWorkTip/Label: ")]
        public void AnAdThatCannotPlayShowsItsTipAndPaysNothing(NetworkReachability network, string tip)
        {
            ASCSDKInterface.Instance.videoReady = true;
            Result100(2);
            ASCSDKInterface.Instance.videoReady = false;
            Application.internetReachability = network;
            Click("ClickDoubleBtn");

            Assert.Contains(tip, Shown());
            Assert.Equal(0, PlayerAccountDB.GetAllCoin);
            Wait(1.5f);
            Assert.DoesNotContain(tip, Shown());
            Click("ClickCollect");
            Assert.Equal(100, PlayerAccountDB.GetAllCoin);
        }

        /// <summary>Past ten games, a roll above 40 (seed 2 rolls 77) shows an interstitial on collecting.</summary>
        [Fact]
        public void CollectingAfterTenGamesShowsAnInterstitial()
        {
            PlayerPrefs.SetInt("PlayAllGameCount", 11);
            ASCSDKInterface.Instance.intersReady = true;
            Result100(2);
            Random.InitState(2);
            Click("ClickCollect");

            Assert.Equal(1, ASCSDKInterface.Instance.intersCount);
        }

        [Fact]
        public void TheEighthGameAsksForARatingThatOpensTheStore()
        {
            PlayerPrefs.SetInt("PlayAllGameCount", 7);
            Enter(false);
            Round(false);
            Click("ClickCollect");
            Wait(1);
            Click("Commennt");

            Assert.Equal(1, ASCSDKInterface.Instance.rateCount);
            Assert.Equal(1, PlayerAccountDB.GetGoComment);
            Assert.False(Over(false).m_StarPanel.activeSelf);
        }

        [Theory]
        [InlineData(false, "DepthLevel")]
        [InlineData(true, "TheCoreMapDepthLevel")]
        public void AtTwoHundredMetresAFlyingFishOffersCoinsThatAnAdMultiplies(bool newMap, string depthKey)
        {
            PlayerPrefs.SetInt(depthKey, 18);
            ASCSDKInterface.Instance.videoReady = true;
            Enter(newMap);
            Round(newMap);
            Click("ClickCollect");
            Wait(3);
            long before = Total(newMap);
            Assert.DoesNotContain("m_AddCoinText", Shown());
            dynamic fly = newMap ? (object)ControllerFlyFish_NewMap.Instence : ControllerFlyFish.Instence;
            Click(((List<GameObject>)fly.m_FlyFishList)[0].activeSelf ? "CommonFlyFish" : "GoldFlyFish");
            long coins = long.Parse(((string)fly.m_AddCoinText.text).Substring(1));
            int rate = int.Parse(((string)fly.m_CollectMoreText.text).Substring("COLLECT X".Length));
            Click("FlyFishPanel/ClickCollectDouble");
            Wait(1);

            Assert.Equal(before + coins * rate, Total(newMap));
        }

        /// <summary>Past 300 m the bonus shows more often the poorer the map is: 100 coins against a cost of 842 is 12%, where a roll of 24 (seed 1) shows it.</summary>
        [Fact]
        public void TheNewMapsFlyingFishWeighsTheNewMapsCoins()
        {
            PlayerPrefs.SetInt("TheCoreMapDepthLevel", 28);
            PlayerAccountDB.SetAllCoin(1000000);
            Enter(true);
            PlayerAccountDB.SetCurrentCoin(100);
            UI_GameController_NewMap.Instence.m_OverPanel.SetActive(true);
            Random.InitState(1);
            Click("ClickCollect");

            Assert.True(ControllerFlyFish_NewMap.Instence.m_FlyFishList[0].activeSelf);
        }
    }
}
