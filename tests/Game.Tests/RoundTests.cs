using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The round on either map: its controller and background, the hook, the player's drag.</summary>
    public abstract class RoundTest : GameTest
    {
        protected static dynamic Move(bool newMap) { return newMap ? (object)BgMove_NewMap.Instence : BgMove.Instence; }
        protected static long Total(bool newMap) { return newMap ? PlayerAccountDB_NewMap.GetTheCoreMapAllCoin : PlayerAccountDB.GetAllCoin; }
        protected static Transform Hook { get { return Gou.Instence.transform; } }

        /// <summary>Casts, steers the hook dx pixels aside as it goes down and waits until it turns back at the bottom.</summary>
        protected static void Dive(bool newMap, float dx)
        {
            Cast();
            Down(newMap, dx);
        }

        /// <summary>Once the hook goes down, steers it dx pixels aside, and waits until it turns back at the bottom.</summary>
        protected static void Down(bool newMap, float dx)
        {
            WaitFor(() => Move(newMap).dis > 0);
            Drag(dx);
            WaitFor(() => Move(newMap).isBack);
        }

        /// <summary>Brings a fish of that id from the round's shoal to the hook, where the next frame's trigger meets it.</summary>
        protected static GameObject Meet(int id)
        {
            var fish = ControllerCreatFish.Instence.AllFishList.First(f => f && f.GetComponent<FishData>().FishId == id);
            fish.transform.position = Hook.position;
            Wait(0.04f);
            return fish;
        }

        /// <summary>Presses on the screen's centre and drags the pointer dx pixels sideways, keeping it pressed.</summary>
        protected static void Drag(float dx)
        {
            Input.mousePosition = new Vector3(540, 960, 0);
            Input.SetMouseButton(true);
            Wait(0.02f);
            Input.mousePosition = new Vector3(540 + dx, 960, 0);
            Wait(0.02f);
        }

        protected static void Release()
        {
            Input.SetMouseButton(false);
            Wait(0.02f);
        }
    }

    /// <summary>A round on each map, from the cast to the collected coins; the rules of the catch.</summary>
    public class RoundTests : RoundTest
    {
        [Theory]
        [InlineData(false, "DepthLevel", "NetLevel")]
        [InlineData(true, "TheCoreMapDepthLevel", "TheCoreMapNetLevel")]
        public void ARoundDivesAsDeepAsTheLevelTheHookIsSteeredAndTheCatchIsCollectedToThatMap(bool newMap, string depthKey, string netKey)
        {
            PlayerPrefs.SetInt(depthKey, 2);
            PlayerPrefs.SetInt(netKey, 1);
            if (newMap) PlayerAccountDB_NewMap.SetTheCoreMapAllCoin(12300); else PlayerAccountDB.SetAllCoin(12300);
            Enter(newMap);
            dynamic ui = Ui(newMap);

            Cast();
            Assert.True(((List<GameObject>)ui.PlayerList)[1].activeSelf);
            WaitFor(() => Move(newMap).isBack);
            Assert.Equal("-40米", Move(newMap).m_DepthTest.text);
            Drag(100);
            Assert.Equal(100, Hook.localPosition.x, 1);
            Release();
            // At 100 frames a second the rod's check runs every other frame: a new press, on
            // either frame, takes the hook on from where it is.
            Time.deltaTime = 0.01f;
            for (int i = 0; i < 2; i++)
            {
                Drag(0);
                Assert.Equal(100, Hook.localPosition.x, 1);
                Release();
                Wait(0.01f);
            }
            Time.deltaTime = 0.02f;
            ToResult(newMap);

            Assert.Equal("3 / 3", ui.m_FishCountText.text);
            long earned = PlayerAccountDB.GetCurrentCoin;
            Assert.True(earned > 0);
            Assert.Contains("m_OverAllCoinText: 12.3K", Shown());
            Assert.Contains("m_OverCurrentCoinText: " + earned, Shown());
            Click("ClickCollect");
            Wait(3);
            Assert.Equal(12300 + earned, Total(newMap));
            Assert.Equal(newMap ? 0 : 12300 + earned, PlayerAccountDB.GetAllCoin);
            Assert.Equal(((12300 + earned) / 100 / 10.0).ToString(CultureInfo.InvariantCulture) + "K", ui.m_CurrentCoinText.text);
        }

        [Fact]
        public void AFullNetEndsTheCatch()
        {
            Enter(false);
            Dive(false, -540);
            Meet(1);
            Meet(2);
            Meet(1);
            var fourth = Meet(1);

            Assert.True(fourth != null);
            Assert.Equal(new[] { 1, 2, 1 }, UI_GameController.Instence.FishList);
            Assert.Equal("3 / 3", UI_GameController.Instence.m_FishCountText.text);
        }

        [Fact]
        public void TheFirstCastOfASessionNetsAsManyAsTheNetHolds()
        {
            PlayerPrefs.SetInt("NetLevel", 2);
            Enter(false);
            Dive(false, -540);
            for (int i = 0; i < 4; i++) Meet(1);

            Assert.Equal(4, UI_GameController.Instence.FishList.Count);
        }

        /// <summary>
        /// The net of three holds the first fish and fish 1 and 2 (20 and 24 coins), or 1 and 1: common
        /// and special fish pay their value, a rare fish adds 15% to the round, rubbish takes room and
        /// pays nothing. At 40 m the rare fish (44 to 49 m) is still in reach.
        /// </summary>
        [Theory]
        [InlineData(1, 20 + 20 + 24)]
        [InlineData(101, 100 + 20 + 20)]
        [InlineData(201, (20 + 20) * 115 / 100)]
        [InlineData(301, 20 + 20)]
        public void EachKindOfFishSettlesItsCoins(int first, int coins)
        {
            PlayerPrefs.SetInt("DepthLevel", 2);
            Enter(false);
            Dive(false, -540);
            Meet(first);
            Meet(1);
            Meet(first == 1 ? 2 : 1);
            Release();
            ToResult(false);

            Assert.Equal(coins, PlayerAccountDB.GetCurrentCoin);
            Assert.Contains("m_OverCurrentCoinText: " + coins, Shown());
        }
    }
}
