/*
 * Drives the two shops through their buttons and checks what each purchase saves. The old map's
 * shop spends the old map's coins on rods and roles. The new map's shop spends the new map's coins
 * on boats and tokens on props, and the other balance is checked to stay put. The helpers set the
 * balances before Enter loads the map and then open the shop, and several tests leave the shop to
 * check the next cast.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The old map's rod and role shop, the new map's boat and prop shop.</summary>
    public class ShopTests : GameTest
    {
        static void OpenOldShop(long coins)
        {
            PlayerAccountDB.SetAllCoin(coins);
            Enter(false);
            Click("ClickShopBtn");
        }

        static void OpenNewShop(long coins, long tokens)
        {
            PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(coins);
            PlayerAccountDB.SetAllTokenCoin(tokens);
            Enter(true);
            Click("ClickShopBtn");
        }

        [Fact]
        public void ARodAndARoleBoughtAndUsedInTheShopFishTheNextRound()
        {
            // 23400 pays for rod 3 (3000) and role 51 (20000) and leaves the 400 asserted below;
            // rod 1 and role 50 are owned from the start.
            OpenOldShop(23400);
            Click("cell_3/ClickBuyBtn");
            Click("cell_3/ClickUseBtn");
            Click("Role51/ClickBuyBtn");
            Click("Role51/ClickUseBtn");

            Assert.Equal(23400 - 3000 - 20000, PlayerAccountDB.GetAllCoin);
            Assert.Equal(new[] { 1, 3 }, FishRodSaveDB.Instance.GetDict());
            Assert.Equal(new[] { 50, 51 }, OwnPlayerDB.Instance.GetDict());
            Assert.Contains("ShopPanel/currentCoinText: 400", Shown());

            Click("ClickShopReturnBtn");
            // 400 coins left: the depth upgrade (463) is no longer offered.
            Assert.False(UI_GameController.Instence.Depth_buySetValue.m_clickBtn.enabled);
            Assert.Equal("PlayerNan", ControllerPlayerCreat.Instence.m_CurrentPlayerPrefab.name);
            Assert.Equal("Rod3", UI_GameController.Instence.m_Player.name);
            Cast();
            // The rod in use shows on the cast: the net holds one fish more than the base 3, and
            // FishRodAddCoin reads 4.
            Assert.Equal(3 + 1, BgMove.Instence.canNetFish);
            Assert.Equal(4, UI_GameController.Instence.FishRodAddCoin);
        }

        [Fact]
        public void BoughtRodsAndRolesStayOwnedAndAreNotSoldTwice()
        {
            OpenOldShop(30000);
            Click("Role51/ClickBuyBtn");
            Click("cell_2/ClickBuyBtn");
            Enter(false);
            Click("ClickShopBtn");

            Assert.Equal(new[] { 1, 2 }, FishRodSaveDB.Instance.GetDict());
            Assert.Equal(new[] { 50, 51 }, OwnPlayerDB.Instance.GetDict());
            // Scenes.Click returns false when the press does not go through, so an owned item's
            // buy button takes no press, while its use button still does and costs nothing.
            Assert.False(Scenes.Click("cell_2/ClickBuyBtn"));
            Assert.False(Scenes.Click("Role51/ClickBuyBtn"));
            Click("cell_2/ClickUseBtn");
            Assert.Equal(30000 - 20000 - 800, PlayerAccountDB.GetAllCoin);
            Assert.Equal(2, PlayerAccountDB.GetCurrentFishRodId);
        }

        [Theory]
        [InlineData("cell_2/ClickBuyBtn")]
        [InlineData("Role51/ClickBuyBtn")]
        public void ShortOfCoinsTheShopSellsNothing(string buy)
        {
            // 500 is below both prices here, 800 for rod 2 and 20000 for role 51, so the balance
            // and both owned lists stay as they were.
            OpenOldShop(500);
            Click(buy);

            Assert.Equal(500, PlayerAccountDB.GetAllCoin);
            Assert.Equal(new[] { 1 }, FishRodSaveDB.Instance.GetDict());
            Assert.Equal(new[] { 50 }, OwnPlayerDB.Instance.GetDict());
        }

        [Fact]
        public void ABoatAndAPropBoughtInTheNewMapsShopAreSavedAndTheBoatFishes()
        {
            // The old map's 700000 would cover the boat, so the asserts show that the 500000 price
            // comes out of the new map's 600000 only.
            PlayerAccountDB.SetAllCoin(700000);
            OpenNewShop(600000, 5);
            Click("Boat102/ClickBuyBtn");
            Click("Boat102/ClickUseBtn");
            // Prop 1 costs 2 of the 5 tokens at level 1, raises its level to 2, and is then priced
            // 3.
            Click("Prop1/ClickBuyBtn");

            Assert.Equal(100000, PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
            Assert.Equal(700000, PlayerAccountDB.GetAllCoin);
            Assert.Equal(new[] { 101, 102 }, FishBoatSaveDB.Instance.GetDict());
            Assert.Equal(102, PlayerAccountDB_NewMap.GetTheCoreMapCurrentBoatId);
            Assert.Equal(3, PlayerAccountDB.GetAllTokenCoin);
            Assert.Equal(2, PlayerAccountDB_NewMap.GetBossShowRateLevel);
            Assert.Contains("Prop1/m_levevlText: Lv.2", Shown());
            Assert.Contains("Prop1/m_priceText: 3", Shown());

            Click("ClickShopReturnBtn");
            Assert.Equal("Rod2", UI_GameController_NewMap.Instence.m_Player.name);
            Cast();
            Assert.Equal(3 + 4 - 1 + 2, BgMove_NewMap.Instence.canNetFish);
        }

        [Fact]
        public void ABoatIsPaidForWithTheNewMapsCoinsOnly()
        {
            PlayerAccountDB.SetAllCoin(700000);
            // 400000 of the new map's coins falls short of the 500000 boat, and the old map's
            // larger balance is not drawn on.
            OpenNewShop(400000, 0);
            Click("Boat102/ClickBuyBtn");

            Assert.Equal(700000, PlayerAccountDB.GetAllCoin);
            Assert.Equal(400000, PlayerAccountDB_NewMap.GetTheCoreMapAllCoin);
            Assert.Equal(new[] { 101 }, FishBoatSaveDB.Instance.GetDict());
        }

        /// <summary>A prop costs 2 tokens at level 1 and half as much again each level, cut to whole tokens.</summary>
        [Fact]
        public void APropsPriceGrowsByHalfEachLevel()
        {
            // The two buys cost 2 and then 3 (2 × 1.5) tokens, leaving 5 of 10; at level 3 the
            // price is 2 × 1.5 × 1.5 = 4.5, cut to 4.
            OpenNewShop(0, 10);
            Click("Prop3/ClickBuyBtn");
            Click("Prop3/ClickBuyBtn");

            Assert.Equal(10 - 2 - 3, PlayerAccountDB.GetAllTokenCoin);
            Assert.Equal(3, PlayerAccountDB_NewMap.GetTheCoreMapAddCoinToFishLevel);
            Assert.Contains("Prop3/m_priceText: 4", Shown());
        }

        [Theory]
        [InlineData(20, 100)]
        [InlineData(1, 1)]
        public void APropAtItsMaxLevelOrShortOfTokensIsNotSold(int level, long tokens)
        {
            // Level 20 shows the max marker even with 100 tokens, while level 1 with one token
            // shows the can't-buy marker; Prop5 is entry 4 of the shop's list.
            PlayerPrefs.SetInt("PerfactLevel", level);
            OpenNewShop(0, tokens);
            var prop = UI_NewMapShop.Instence.m_allNewPropList[4];

            Assert.False(Scenes.Click("Prop5/ClickBuyBtn"));
            Assert.Equal(level == 20, prop.m_maxObj.activeSelf);
            Assert.Equal(level != 20, prop.m_notCanBuyObj.activeSelf);
            Assert.Equal(tokens, PlayerAccountDB.GetAllTokenCoin);
            Assert.Equal(level, PlayerAccountDB_NewMap.GetPerfactLevel);
        }
    }
}
