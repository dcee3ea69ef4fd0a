/*
 * Checks the mod's start-up and its ini helpers. The first ticks create the nine entrance blips
 * once, in a fixed order, and each door offers to enter and draws a cylinder marker one unit below
 * it. The ini test exercises the mod's Write, Read, KeyExists, DeleteKey and DeleteSection against
 * scripts/OpenWorldInteriors.ini. Calls without a section use [OpenWorldInteriors].
 */
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using ScriptHookVDotNet2;
using Xunit;
using Mod = OpenWorldInteriors.OpenWorldInteriors;

namespace OpenWorldInteriors.Tests
{
    public class StartTests : GameTest
    {
        [Fact]
        public void FirstTickMakesTheNineEntranceBlipsOnceAndEachDoorOffersItsInterior()
        {
            Run("tick 2");
            Assert.Equal(new[] { "Burger Shot", "Subway", "Bar", "Laundromat", "Diner", "Restaurant", "Hospital", "Bahama Mamas", "Gym" }, Host.Blips.Select(b => b.Name));
            foreach (Blip door in Host.Blips.ToArray())
            {
                Approach(door.Position, "enter");
                Assert.Contains("marker VerticalCylinder at " + (door.Position - new Vector3(0f, 0f, 1f)), Host.Drawn);
            }
            // Three units along X from the Gym door there is no help text and only one item is
            // drawn.
            Goto(Door("Gym") + new Vector3(3f, 0f, 0f));
            Run("tick");
            Assert.Null(Host.Help);
            Assert.Single(Host.Drawn);
            Host.Command("quit");
            Assert.Empty(Host.Blips);
        }

        [Fact]
        public void IniCallsWriteReadAndDeleteKeysAndSections()
        {
            var mod = (Mod)Host.Scripts.Single();
            string file = Path.Combine("scripts", "OpenWorldInteriors.ini");
            // The file is deleted first so the reads start from an empty ini.
            File.Delete(file);
            mod.Write("Key", "Value");
            mod.Write("Other", "2");
            mod.Write("Key", "x", "Second");
            Assert.Contains("[OpenWorldInteriors]", File.ReadAllText(file));
            Assert.Equal("Value", mod.Read("Key"));
            Assert.Equal("x", mod.Read("Key", "Second"));
            // A missing key reads as an empty string, and DeleteSection clears only the default
            // section, so the key in Second survives.
            Assert.Equal("", mod.Read("Missing"));
            Assert.False(mod.KeyExists("Missing"));
            mod.Write("Key", "New");
            Assert.Equal("New", mod.Read("Key"));
            mod.DeleteKey("Key");
            Assert.False(mod.KeyExists("Key"));
            Assert.True(mod.KeyExists("Other"));
            mod.DeleteSection();
            Assert.False(mod.KeyExists("Other"));
            Assert.Equal("x", mod.Read("Key", "Second"));
        }
    }
}
