using System.Windows.Forms;
using BrinoFen;
using Xunit;
using Unit4Form = Unit4FormControl.Unit4Form;

namespace Tests.Tabs
{
    public class Unit4FormTests
    {
        static TALVONIAStudioGlobal Record()
        {
            TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
            g.Unit.SerialNo = "G1234";
            g.Unit.TelephoneNo = "5550100";
            g.Unit.Password = "GREET1";
            g.Unit.DayRepeats = 3;
            g.Unit.NightBarge = true;
            // Only the first library slot has a path, and the night message shows "NO-FILE" for
            // the empty one.
            g.Library[0].FilePath = "/tmp/day.mp3";
            return g;
        }

        [Fact]
        public void Reset_shows_the_greeter_and_an_edit_reaches_the_global()
        {
            TALVONIAStudioGlobal g = Record();
            Unit4Form tab = new Unit4Form();
            tab.Reset(g);
            var changes = TabTestHelp.Changes(tab);
            Assert.Equal("5550100", TabTestHelp.Find<TextBox>(tab, "TelephoneNo").Text);
            NumericUpDown repeats = TabTestHelp.Find<NumericUpDown>(tab, "DayRepeats");
            Assert.Equal(3, repeats.Value);
            Assert.True(TabTestHelp.Find<CheckBox>(tab, "NightBarge").Checked);
            Assert.Equal("/tmp/day.mp3", TabTestHelp.Find<TextBox>(tab, "DayMessage").Text);
            Assert.Equal("NO-FILE", TabTestHelp.Find<TextBox>(tab, "NightMessage").Text);
            Assert.Empty(changes);

            repeats.Value = 5;
            Assert.Equal(5, g.Unit.DayRepeats);
            Assert.Contains("DayRepeats", changes);
        }

        [Fact]
        public void CheckPassword_flags_only_a_changed_password_for_upload()
        {
            TALVONIAStudioGlobal g = Record();
            Unit4Form tab = new Unit4Form();
            tab.Reset(g);
            // An unchanged password leaves the flag clear, so only a real change is flagged for
            // upload.
            tab.CheckPassword();
            Assert.False(g.Flags.Password);
            // Typing alone is not asserted; the flag and the stored password are checked after
            // CheckPassword.
            TabTestHelp.Find<TextBox>(tab, "Password").Text = "NEWPW";
            tab.CheckPassword();
            Assert.True(g.Flags.Password);
            Assert.Equal("NEWPW", g.Unit.Password);
        }

        [Theory]
        [InlineData(Unit4Form.LockValues.AllDisabled, false, false, false)]
        [InlineData(Unit4Form.LockValues.AllLocked, true, true, true)]
        [InlineData(Unit4Form.LockValues.AllEnabled, true, true, true)]
        [InlineData(Unit4Form.LockValues.AllShow, true, true, false)]
        [InlineData(Unit4Form.LockValues.AllGreyEnabled, false, true, true)]
        public void Main_form_lock_states(Unit4Form.LockValues state, bool phone, bool password, bool other)
        {
            Unit4Form tab = new Unit4Form();
            tab.Reset(Record());
            tab.Lock(state);
            Assert.Equal(phone, TabTestHelp.Find<TextBox>(tab, "TelephoneNo").Enabled);
            Assert.Equal(password, TabTestHelp.Find<TextBox>(tab, "Password").Enabled);
            Assert.Equal(other, TabTestHelp.Find<NumericUpDown>(tab, "DayRepeats").Enabled);
        }
    }
}
