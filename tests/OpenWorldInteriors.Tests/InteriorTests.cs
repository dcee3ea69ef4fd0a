/*
 * Checks what each interior spawns on entry and what leaving cleans up. Tests enter through the
 * entrance blips and inspect the spawned peds, their models and weapons, the props and the host's
 * log, taking the first ped as staff. A Random subclass put into the host makes every pick land on
 * its top index. That pins down the exact models and weapons chosen. Leaving must delete every
 * spawned entity and restore the player's spot, heading and outfit.
 */
using System;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using ScriptHookVDotNet2;
using Xunit;

namespace OpenWorldInteriors.Tests
{
    public class InteriorTests : GameTest
    {
        /// <summary>
        /// These are the models a clerk may be picked from; with the highest roll, the last one is
        /// chosen.
        /// </summary>
        static readonly string[] Clerks = { "a_f_y_epsilon_01", "mp_m_shopkeep_01", "a_m_y_epsilon_02" };

        [Fact]
        public void BurgerShotWalkInPutsAClerkAtTheCounterAndCustomersInFront()
        {
            Goto(Door("Burger Shot"));
            // Burger Shot needs only one tick after Context, and the rendering camera it logs is
            // no longer active afterward.
            Run("tick", "press Context", "tick");
            Assert.Contains(Host.Log, l => l.StartsWith("rendering camera #"));
            Assert.Null(World.RenderingCamera);
            Run("tick");
            Assert.Equal(4, Peds.Length);
            Assert.Contains(Staff.Model.Name, Clerks);
            // The clerk stands at one of two counter X positions, and the three customers come
            // from a fixed set of models. No props spawn, and the player ends up 3 units from the
            // clerk, to two decimals.
            Assert.Contains(Staff.Position.X, new[] { 123.8f, 123.43f });
            Assert.All(Peds.Skip(1), p => Assert.Contains(p.Model.Name, new[] { "a_m_y_soucent_01", "a_m_y_stwhi_02", "a_f_y_golfer_01", "a_f_y_epsilon_01" }));
            Assert.Empty(Host.Entities.OfType<Prop>());
            Assert.Equal(3f, Host.PlayerPed.Position.DistanceTo(Staff.Position), 2);
        }

        [Fact]
        public void SubwayThroughTheFadeHasAClerkLocalsAndArmedGangMembers()
        {
            Enter("Subway");
            // The Subway is entered through a 500 ms fade out and a 500 ms fade back in.
            Assert.Equal(new[] { "fade out 500 ms", "fade in 500 ms" }, Host.Log.Where(l => l.StartsWith("fade")));
            Assert.Contains(Staff.Model.Name, Clerks);
            Ped[] others = Peds.Skip(1).ToArray();
            Assert.Equal(6, others.Length);
            // The six other peds split into three unarmed a_ locals and three armed g_m_ gang
            // members.
            Assert.Equal(3, others.Count(p => p.Model.Name.StartsWith("a_") && p.Weapons.Current == GTA.Native.WeaponHash.Unarmed));
            Assert.Equal(3, others.Count(p => p.Model.Name.StartsWith("g_m_") && p.Weapons.Current != GTA.Native.WeaponHash.Unarmed));
            Run("press Context", "tick");
            Assert.Empty(Host.Entities);
        }

        [Fact]
        public void TheBarHasABartenderAndPatronsAndTheGymHasBarbells()
        {
            Enter("Bar");
            Assert.Contains(Staff.Model.Name, new[] { "mp_f_chbar_01", "s_f_y_bartender_01", "s_f_y_clubbar_01", "s_m_y_barman_01" });
            Assert.Equal(3, Peds.Count(p => p.Model.Name.StartsWith("a_")));
            Run("press Context", "tick");
            Assert.Empty(Host.Entities);
            Enter("Gym");
            Assert.Equal(4, Peds.Length);
            Assert.Equal(3, Spawned("prop_barbell_50kg").Length);
        }

        // The dice always roll the highest number the range allows (its upper bound is left out, as in the game).
        sealed class HighestRoll : Random
        {
            /// <summary>
            /// For Next(0, 5) this returns 4, so an index drawn over an array of five picks its
            /// last item.
            /// </summary>
            public override int Next(int minValue, int maxValue) => maxValue - 1;
        }

        [Fact]
        public void WithTheHighestRollEachPickerGivesItsLastModelAndWeapon()
        {
            Host.Rng = new HighestRoll();
            Enter("Subway");
            // Under this roll every picker returns one fixed choice: in the Subway, the locals are
            // all skidrow, the gang is all ballaorig, and three peds carry sawn-off shotguns.
            Assert.Equal("a_m_y_epsilon_02", Staff.Model.Name);
            Assert.Equal(new[] { "a_m_m_skidrow_01", "g_m_y_ballaorig_01" }, Peds.Skip(1).Select(p => p.Model.Name).Distinct());
            Assert.Equal(3, Peds.Count(p => p.Weapons.Current == WeaponHash.SawnOffShotgun));
            Run("press Context", "tick");
            Enter("Laundromat");
            Assert.Equal(2, Spawned("mp_m_g_vagfun_01").Length);
            Assert.Single(Spawned("g_m_m_mexboss_02"));
            Assert.Equal(3, Peds.Count(p => p.Weapons.Current == WeaponHash.SawnOffShotgun));
            Run("press Context", "tick");
            Enter("Bar");
            Assert.Equal(3, Spawned("a_m_y_vindouche_01").Length);
            Run("press Context", "tick");
            Enter("Gym");
            Assert.All(Peds, p => Assert.Equal("a_m_y_musclbeac_02", p.Model.Name));
        }

        [Fact]
        public void LeavingRestoresThePlayerAndDeletesAllButTheEntranceBlips()
        {
            Vector3 door = Door("Laundromat");
            Enter("Laundromat");
            Assert.Equal(1, Outfit(9));
            Run("tick");
            Assert.Equal("Press ~INPUT_CONTEXT~ to leave.", Host.Help);
            Run("press Context", "tick");
            Assert.Empty(Host.Entities);
            // Leaving puts the player back on the door's spot at heading 90 and resets outfit slot
            // 9 to 0. Only the nine entrance blips remain, and quitting then removes those too.
            Assert.Equal(door, Host.PlayerPed.Position);
            Assert.Equal(90f, Host.PlayerPed.Heading);
            Assert.Equal(0, Outfit(9));
            Assert.Equal(9, Host.Blips.Count);
            Run("tick");
            Assert.Equal("Press ~INPUT_CONTEXT~ to enter.", Host.Help);
            Host.Command("quit");
            Assert.Empty(Host.Blips);
        }
    }
}
