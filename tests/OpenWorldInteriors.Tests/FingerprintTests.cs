/*
 * Drives the fingerprint lock on the laundromat's security panel, which shows eight rows of
 * slices. OpenScreen walks to the panel and presses Context, and Press sends a frontend control
 * with a tick after each press. Row then picks the one sprite at a row's fixed screen position in
 * the latest frame. The highlighted row is drawn in 124,252,0 and the others in white. Solving
 * every row deletes the security door, and only then does the lockbox behind it offer drilling.
 */
using System.Globalization;
using System.Linq;
using GTA;
using ScriptHookVDotNet2;
using Xunit;

namespace OpenWorldInteriors.Tests
{
    public class FingerprintTests : GameTest
    {
        public FingerprintTests()
        {
            Enter("Laundromat");
        }

        static void OpenScreen()
        {
            Approach(Spawned("hei_prop_hei_securitypanel")[0].Position, "hack the fingerprint lock");
            Run("press Context", "tick", "tick", "tick");
        }

        static void Press(string control, int times = 1)
        {
            for (int i = 0; i < times; i++) Run("press " + control, "tick");
        }

        // The sprite drawn for a row (0 to 7) of the screen in the last frame.
        static string Row(int row) => Host.Drawn.Single(d => d.Contains(string.Format(CultureInfo.InvariantCulture, "at (0.326, {0:0.000})", 0.358 + 0.07 * row)));

        [Fact]
        public void MatchingEveryRowOpensTheDoorToTheLockboxesWhichPayOnceEach()
        {
            Entity door = Spawned("hei_prop_heist_sec_door")[0], box = Spawned("ch_prop_ch_sec_cabinet_01a")[0];
            // Before the lock is solved, standing at the lockbox gives no help text and Context
            // pays nothing.
            Goto(box.Position);
            Run("tick");
            Assert.Null(Host.Help);
            Assert.Equal(0, Paid("press Context", "wait 7000"));
            OpenScreen();
            Assert.Contains(Host.Drawn, d => d.StartsWith("sprite fingerprint_hacking_minigame background"));
            Assert.Contains(Host.Drawn, d => d.StartsWith("sprite fingerprint_hacking_minigame fingerprint_hacking_minigame_fingerprints_01 "));
            Assert.EndsWith("slice_02 at (0.326, 0.358) color 124,252,0", Row(0));
            Assert.EndsWith("slice_05 at (0.326, 0.428) color 255,255,255", Row(1));
            // On each row, Left or Right presses step its slice and Down moves the highlight to
            // the next row; the door stays until the very last press, on row 7.
            Press("FrontendLeft");
            Press("FrontendDown");
            Press("FrontendLeft", 3);
            Press("FrontendDown");
            Press("FrontendRight", 2);
            Press("FrontendDown");
            Press("FrontendRight");
            Press("FrontendDown");
            Press("FrontendRight");
            Press("FrontendDown");
            Press("FrontendLeft");
            Press("FrontendDown");
            Press("FrontendLeft");
            Press("FrontendDown");
            Press("FrontendRight");
            Assert.True(door.Exists());
            Press("FrontendRight");
            Assert.False(door.Exists());
            Run("tick");
            // Once the lock is solved, the screen is gone on the next tick and no sprite is drawn.
            Assert.DoesNotContain(Host.Drawn, d => d.StartsWith("sprite"));
            Approach(box.Position, "drill the lockbox");
            Assert.InRange(Paid("press Context", "wait 7000"), 1111, 7999);
            // The logged drilling animation comes from the pattern_03 lockbox set.
            Assert.Contains(Host.Log, l => l.EndsWith("@pattern_03@lockbox_01@male@ action"));
            Assert.Equal(0, Paid("press Context", "wait 7000"));
        }

        [Fact]
        public void TheSelectionStopsAtTheEndsSlicesWrapAndCancelResetsTheScreen()
        {
            OpenScreen();
            // The highlight clamps at both ends: Up from row 0 leaves it on row 0, and nine Downs
            // stop it on row 7, with exactly one highlighted slice.
            Press("FrontendUp");
            Run("tick");
            Assert.EndsWith("color 124,252,0", Row(0));
            Press("FrontendDown", 9);
            Run("tick");
            Assert.EndsWith("color 124,252,0", Row(7));
            Assert.Single(Host.Drawn, d => d.EndsWith("color 124,252,0") && d.Contains("slice"));
            Press("FrontendUp");
            // Row 6 starts at slice_08, so one Right wraps to slice_01, and two Lefts wrap back
            // through slice_08 to slice_07.
            Press("FrontendRight");
            Run("tick");
            Assert.Contains("slice_01 ", Row(6));
            Press("FrontendLeft", 2);
            Run("tick");
            Assert.Contains("slice_07 ", Row(6));
            // Cancel closes the screen without deleting the door, and reopening restores the
            // starting slices with row 0 highlighted.
            Press("FrontendCancel");
            Run("tick");
            Assert.DoesNotContain(Host.Drawn, d => d.StartsWith("sprite"));
            Assert.True(Spawned("hei_prop_heist_sec_door")[0].Exists());
            OpenScreen();
            Assert.EndsWith("slice_02 at (0.326, 0.358) color 124,252,0", Row(0));
            Assert.Contains("slice_08 ", Row(6));
        }
    }
}
