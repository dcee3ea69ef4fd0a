/*
 * Covers holding up staff and the guards who react to the player aiming. The diner test times the
 * stages of a hold-up through waits. The laundromat test places the player around the back room
 * using offsets along the staff's forward and right vectors.
 */
using System.Linq;
using GTA.Math;
using ScriptHookVDotNet2;
using Xunit;

namespace OpenWorldInteriors.Tests
{
    public class HoldUpTests : GameTest
    {
        [Fact]
        public void AimingAtTheStaffPaysOnceThenBringsTheWantedLevelAndTwoCops()
        {
            // Nothing pays until the player aims. After two seconds of aiming the staff raise
            // their hands, and the next two seconds pay. A wanted level of 2 follows, and two cops
            // with fight tasks spawn within six more seconds.
            Enter("Diner");
            Assert.Equal(0, Paid("wait 5000"));
            Run("aim");
            Assert.Same(Staff, Host.AimTarget);
            Assert.Equal(0, Paid("wait 2000"));
            Assert.Contains("task " + Staff + ": hands up", Host.Log);
            Assert.InRange(Paid("wait 2000"), 1111, 7999);
            Assert.Equal(2, Host.Wanted);
            Assert.Empty(Spawned("s_m_y_cop_01"));
            Assert.Equal(0, Paid("wait 6000"));
            Assert.Equal(2, Spawned("s_m_y_cop_01").Length);
            Assert.Equal(2, Fights);
        }

        [Fact]
        public void GuardsSeeAnAimingPlayerOnlyInFrontOfThemAndWithinRange()
        {
            Enter("Laundromat");
            Vector3 front = Staff.ForwardVector, side = Staff.RightVector;
            // Neither this aimed spot nor the far one, 35 across and 21 back, starts a fight. At
            // the nearer spot a fight starts only when the aim is turned back on, giving three
            // fights and one start of the music cue.
            Goto(Back - side * 3f - front * 2f);
            Run("aim", "tick");
            Goto(Back + side * 35f - front * 21f);
            Run("tick");
            Assert.Equal(0, Fights);
            Goto(Back + side * 3f - front * 1f);
            Run("aim off", "tick");
            Assert.Equal(0, Fights);
            Run("aim", "tick", "tick");
            Assert.Equal(3, Fights);
            Assert.Single(Host.Log, "music HEI4_FIN_START_MUSIC");
            // Leaving through the exit in front of the staff stops the music.
            Approach(Staff.Position + front * 3f, "leave");
            Run("press Context", "tick");
            Assert.Contains("music HEI4_FIN_STOP_MUSIC", Host.Log);
        }
    }
}
