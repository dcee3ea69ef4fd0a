using System;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using ScriptHookVDotNet2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OpenWorldInteriors.Tests
{
    // Runs the mod as the host does: loaded from its DLL, ticked, and driven by the host's typed commands.
    public abstract class GameTest : IDisposable
    {
        protected GameTest()
        {
            // Reset comes first so nothing left by an earlier test reaches the newly loaded mod.
            Host.Reset();
            Host.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OpenWorldInteriors.dll"));
            Run("tick");
        }

        public void Dispose() => Host.Quit();

        protected static void Run(params string[] commands)
        {
            foreach (string command in commands) Host.Command(command);
            Assert.NotEmpty(Host.Scripts); // an exception in the script aborts it
        }

        /// <summary>
        /// The invariant format keeps dots as decimal points so the host can parse the coordinates.
        /// </summary>
        protected static void Goto(Vector3 p) => Run(FormattableString.Invariant($"goto {p.X} {p.Y} {p.Z}"));

        // Walks up to a spot and checks what the help text offers there.
        protected static void Approach(Vector3 p, string offer)
        {
            Goto(p);
            Run("tick");
            Assert.Equal("Press ~INPUT_CONTEXT~ to " + offer + ".", Host.Help);
        }

        /// <summary>
        /// Throws unless exactly one blip has the name.
        /// </summary>
        protected static Vector3 Door(string name) => Host.Blips.Single(b => b.Name == name).Position;

        protected static void Enter(string name)
        {
            Goto(Door(name));
            // Entering takes more than one tick; after three, the interior is populated.
            Run("tick", "press Context", "tick 3");
        }

        protected static Entity[] Spawned(string model) => Host.Entities.Where(e => e.Model == model).ToArray();

        protected static Ped[] Peds => Host.Entities.OfType<Ped>().ToArray();

        // The staff member, the first one spawned inside; the laundromat's back room is laid out from the counter.
        protected static Ped Staff => Peds[0];
        /// <summary>
        /// A spot 4 m behind the staff member.
        /// </summary>
        protected static Vector3 Back => Staff.Position - Staff.ForwardVector * 4f;

        protected static int Outfit(int slot) => Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Host.PlayerPed, slot);

        protected static int Fights => Host.Log.Count(l => l.EndsWith(": fight ped #1 player_zero"));

        /// <summary>
        /// Money gained by the commands, negative if money falls.
        /// </summary>
        protected static int Paid(params string[] commands)
        {
            int before = Host.Money;
            Run(commands);
            return Host.Money - before;
        }
    }
}
