using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrinoFen;
using CustomControls;
using LCDControl;
using Xunit;

namespace Tests.Tabs
{
    public class LCDControlTests
    {
        /// <summary>
        /// The mode picks which LCD lines come from the record and which from the unit defaults.
        /// </summary>
        static TALVONIAStudioGlobal Record(int mode)
        {
            TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
            g.Unit.SerialNo = "K1234";
            g.Unit.Firmware = "07.30";
            g.Unit.FirmwareEX = "x-07-30-B";
            g.Unit.IPAddress = "10.0.0.5";
            g.Unit.LCDLine1 = "WELCOME";
            g.Unit.LCDLine2 = "OPEN 9-5";
            g.Unit.LCDMode = mode;
            return g;
        }

        [Fact]
        public void Reset_shows_the_lines_and_an_edit_reaches_the_global()
        {
            TALVONIAStudioGlobal g = Record(0);
            LCDControl1 tab = new LCDControl1();
            tab.Reset(g);
            var changes = TabTestHelp.Changes(tab);
            TextBox line1 = TabTestHelp.Find<TextBox>(tab, "LCDLine1Text");
            Assert.Equal("WELCOME", line1.Text);
            Assert.Equal("OPEN 9-5", TabTestHelp.Find<TextBox>(tab, "LCDLine2Text").Text);
            Assert.False(TabTestHelp.Find<CheckBox>(tab, "LCDLine1UseDefault").Checked);

            line1.Text = "HELLO";
            Assert.Equal("HELLO", g.Unit.LCDLine1);
            Assert.Contains("LCDLine1", changes);

            TabTestHelp.Find<CheckBox>(tab, "LCDLine2UseDefault").Checked = true;
            // Mode 0 with the second line switched to its default gives 2; the preview test pairs
            // 1 with the first line and 3 with both.
            Assert.Equal(2, g.Unit.LCDMode);
        }

        /// <summary>
        /// Draws the image a separate previewer makes for the given lines, so it can be compared
        /// with the tab's own preview.
        /// </summary>
        static Bitmap Expected(params string[] lines)
        {
            LCDPreviewer p = new LCDPreviewer();
            p.setLines(lines);
            return (Bitmap)p.BackgroundImage;
        }

        /// <summary>
        /// Sizes are compared first so GetPixel never reads outside the smaller bitmap.
        /// </summary>
        static bool Same(Bitmap a, Bitmap b)
        {
            if (a.Size != b.Size) return false;
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y)) return false;
            return true;
        }

        /// <summary>
        /// The defaults expected here are "iLink 07.30.B" for the top line, from this record's
        /// firmware fields, and the IP address for the bottom line.
        /// </summary>
        [Theory]
        [InlineData(0, "WELCOME", "OPEN 9-5")]
        [InlineData(1, "iLink 07.30.B", "OPEN 9-5")]
        [InlineData(2, "WELCOME", "10.0.0.5")]
        [InlineData(3, "iLink 07.30.B", "10.0.0.5")]
        public void Preview_shows_own_lines_or_the_unit_defaults(int mode, string top, string bottom)
        {
            LCDControl1 tab = new LCDControl1();
            tab.Reset(Record(mode));
            Bitmap shown = (Bitmap)tab.Controls.OfType<LCDPreviewer>().Single().BackgroundImage;
            Assert.True(Same(Expected(top + ":1", bottom + ":2"), shown));
            // A wrong second line must give a different image, so that Same cannot pass on a
            // preview that ignores its lines.
            Assert.False(Same(Expected(top + ":1", "OTHER:2"), shown));
        }

        [Fact]
        public void Grey_state_locks_the_lines_and_enabled_state_frees_them()
        {
            LCDControl1 tab = new LCDControl1();
            tab.Reset(Record(0));
            tab.Lock(LCDControl1.LockValues.AllGreyEnabled);
            Assert.False(TabTestHelp.Find<TextBox>(tab, "LCDLine1Text").Enabled);
            tab.Lock(LCDControl1.LockValues.AllEnabled);
            Assert.True(TabTestHelp.Find<TextBox>(tab, "LCDLine1Text").Enabled);
        }
    }
}
