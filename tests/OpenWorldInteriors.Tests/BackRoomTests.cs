/*
 * Checks the three loot spots in the laundromat's back room, and each test starts inside because
 * the constructor walks through the entrance first. Each test walks to a spot, checks the help
 * offer and presses Context. It measures the payout as the change in player money across the
 * commands, expecting 1111 to 7999 the first time and zero on a repeat.
 */
using System.Linq;
using GTA;
using ScriptHookVDotNet2;
using Xunit;

namespace OpenWorldInteriors.Tests
{
    public class BackRoomTests : GameTest
    {
        public BackRoomTests()
        {
            Enter("Laundromat");
        }

        [Fact]
        public void LootingADryerTakesItsCashPaysOnceAndGivesTheBagBack()
        {
            Entity dryer = Spawned("prop_washer_02")[0], cash = Spawned("prop_anim_cash_pile_01")[0];
            Approach(dryer.Position + dryer.ForwardVector, "start looting");
            // Looting the dryer deletes the cash pile prop, leaves outfit slot 9 at 1 and logs
            // three fight tasks against the player.
            Assert.InRange(Paid("press Context", "wait 7000"), 1111, 7999);
            Assert.False(cash.Exists());
            Assert.Equal(1, Outfit(9));
            Assert.Equal(3, Fights);
            // After the loot the dryer offers no help text, so a second press pays zero.
            Run("tick");
            Assert.Null(Host.Help);
            Assert.Equal(0, Paid("press Context", "wait 7000"));
        }

        [Fact]
        public void TheCashTableLosesItsCashMidGrabAndPaysAfterTheExitAndTheTakeShowsIt()
        {
            Entity cash = Spawned("h4_prop_h4_cash_stack_01a")[0];
            Approach(cash.Position, "loot the cash table");
            Assert.DoesNotContain(Host.Drawn, d => d.StartsWith("text"));
            // The grab is timed: 2100 ms in, the stack is still there; by 3600 ms it is gone with
            // a pickup sound; the money arrives only within the next 4000 ms.
            Assert.Equal(0, Paid("press Context", "wait 2100"));
            Assert.True(cash.Exists());
            Assert.Equal(0, Paid("wait 1500"));
            Assert.False(cash.Exists());
            Assert.Contains("sound PICK_UP HUD_FRONTEND_DEFAULT_SOUNDSET", Host.Log);
            int paid = Paid("wait 4000");
            Assert.InRange(paid, 1111, 7999);
            // Past the first drawn item, the frame holds the timer bar background and the take
            // text, whose dollar amount equals the payout.
            Assert.Equal(new[] { "sprite timerbars all_black_bg at (0.850, 0.970) color 255,255,255", "text \"TAKE $" + paid + "\"" }, Host.Drawn.Skip(1));
            Assert.Equal(0, Fights);
        }

        [Fact]
        public void TheTrolleyIsSwappedForAnEmptyOneAndPaysOnce()
        {
            Entity trolley = Spawned("hei_prop_hei_cash_trolly_01")[0];
            Approach(trolley.Position, "loot the cash trolley");
            Assert.InRange(Paid("press Context", "wait 7000"), 1111, 7999);
            Assert.False(trolley.Exists());
            // The full trolley is deleted and a single _03 trolley appears at exactly its
            // position.
            Assert.Equal(trolley.Position, Spawned("hei_prop_hei_cash_trolly_03").Single().Position);
            Assert.Equal(0, Paid("press Context", "wait 7000"));
            Assert.Equal(0, Fights);
        }
    }
}
