/*
 * Tests the two unit-form tabs, U2 and U3, against one shared kind of record. After Reset each tab
 * shows the record's values without logging them as changes. Edits in text boxes, combo boxes and
 * time pickers then write straight to the global, and the night-answer pickers snap to quarter
 * hours. Lock states switch defined groups of controls on or off. For U3, the Firmware string also
 * decides which sample rates the rate list offers.
 */
using System;
using System.Windows.Forms;
using BrinoFen;
using Xunit;
using U2 = Unit2FormControl.Unit2FormControl;
using U3 = Unit3FormControl.Unit3FormControl;

namespace Tests.Tabs
{
    public class TELinkTabTests
    {
        /// <summary>
        /// Firmware "07.01" matters to U3's rate list, and the Monday time gives the picker a
        /// starting value. Each tab test passes its own serial.
        /// </summary>
        static TALVONIAStudioGlobal Record(string serial)
        {
            TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
            g.Unit.SerialNo = serial;
            g.Unit.Firmware = "07.01";
            g.Unit.TelephoneNo = "5550100";
            g.Unit.Password = "TLK700";
            g.Unit.NightAnswerScheduleMondayOff = new DateTime(2024, 1, 1, 18, 0, 0);
            g.Unit.NumberOfMessages = 4;
            return g;
        }

        [Fact]
        public void Unit2_reset_shows_the_record_and_an_edit_reaches_the_global()
        {
            TALVONIAStudioGlobal g = Record("71234");
            U2 tab = new U2();
            tab.Reset(g);
            var changes = TabTestHelp.Changes(tab);
            TextBox phone = TabTestHelp.Find<TextBox>(tab, "UnitTelephoneNoText");
            Assert.Equal("5550100", phone.Text);
            Assert.Equal("TLK700", TabTestHelp.Find<TextBox>(tab, "Password2Text").Text);
            Assert.Empty(changes);

            phone.Text = "5550199";
            Assert.Equal("5550199", g.Unit.TelephoneNo);
            Assert.Contains("TelephoneNo", changes);
            // Editing the password box also raises g.Flags.Password, which is false until then.
            Assert.False(g.Flags.Password);
            TabTestHelp.Find<TextBox>(tab, "Password2Text").Text = "NEWPW";
            Assert.True(g.Flags.Password);

            // A pick from the drop-down list (under Mono it raises no TextChanged).
            TabTestHelp.Find<ComboBox>(tab, "AnswerModeCombo").SelectedIndex = 1;
            // Index 1 stores AnswerMode 2, so the stored mode is not the list index itself.
            Assert.Equal(2, g.Unit.AnswerMode);
        }

        /// <summary>
        /// Seconds are dropped, and 44 becomes :30, not the nearer :45, because it is one step down
        /// from :45. Every result stays in hour 21.
        /// </summary>
        [Theory]
        [InlineData(8, 15)]   // rounds to the nearest quarter
        [InlineData(1, 15)]   // one step up from :00 goes on to the next quarter
        [InlineData(59, 45)]  // one step down from :00 goes back to the previous quarter
        [InlineData(44, 30)]
        [InlineData(53, 0)]   // stays in the same hour
        [InlineData(0, 0)]
        public void Night_answer_times_snap_to_quarter_hours(int minute, int snapped)
        {
            TALVONIAStudioGlobal g = Record("71234");
            U2 tab = new U2();
            tab.Reset(g);
            DateTimePicker monday = TabTestHelp.Find<DateTimePicker>(tab, "NightAnswerScheduleMondayOffPicker");
            // The 30 seconds here check that snapping also clears the seconds.
            monday.Value = new DateTime(2024, 1, 1, 21, minute, 30);
            DateTime expected = new DateTime(2024, 1, 1, 21, snapped, 0);
            Assert.Equal(expected, monday.Value);
            Assert.Equal(expected, g.Unit.NightAnswerScheduleMondayOff);
        }

        /// <summary>
        /// AllLocked and AllEnabled leave everything on. AllShow keeps the phone and password boxes
        /// on but turns the rest off. AllGreyEnabled turns off only the phone box.
        /// </summary>
        [Theory]
        [InlineData(U2.LockValues.AllDisabled, false, false, false)]
        [InlineData(U2.LockValues.AllLocked, true, true, true)]
        [InlineData(U2.LockValues.AllEnabled, true, true, true)]
        [InlineData(U2.LockValues.AllShow, true, true, false)]
        [InlineData(U2.LockValues.AllGreyEnabled, false, true, true)]
        public void Unit2_main_form_lock_states_reach_their_branch(U2.LockValues state, bool phone, bool password, bool other)
        {
            U2 tab = new U2();
            tab.Reset(Record("71234"));
            tab.Lock(state);
            Assert.Equal(phone, TabTestHelp.Find<TextBox>(tab, "UnitTelephoneNoText").Enabled);
            Assert.Equal(password, TabTestHelp.Find<TextBox>(tab, "Password2Text").Enabled);
            // AnswerOnRingUpDown and the setdaymessage button stand for the group of other
            // controls.
            Assert.Equal(other, TabTestHelp.Find<NumericUpDown>(tab, "AnswerOnRingUpDown").Enabled);
            Assert.Equal(other, TabTestHelp.Find<Button>(tab, "setdaymessage").Enabled);
        }

        [Fact]
        public void Unit3_reset_shows_the_record_and_an_edit_reaches_the_global()
        {
            TALVONIAStudioGlobal g = Record("81234");
            U3 tab = new U3();
            tab.Reset(g);
            var changes = TabTestHelp.Changes(tab);
            TextBox phone = TabTestHelp.Find<TextBox>(tab, "UnitTelephoneNoText");
            Assert.Equal("5550100", phone.Text);
            Assert.Empty(changes);

            phone.Text = "5550123";
            Assert.Equal("5550123", g.Unit.TelephoneNo);
            Assert.Contains("TelephoneNo", changes);

            TabTestHelp.Find<ComboBox>(tab, "AnswerModeCombo").SelectedIndex = 1;
            Assert.Equal(2, g.Unit.AnswerMode);

            // Firmware before 7.01 offers 34, 69 and 92 Kbps.
            g.Unit.Firmware = "07.00";
            // Reset runs again so the tab reads the older firmware. The stored 92 selects "92
            // Kbps", and picking index 0 stores 34.
            g.Unit.SampleRate = 92;
            tab.Reset(g);
            ComboBox rate = TabTestHelp.Find<ComboBox>(tab, "SampleRateCombo");
            Assert.Equal("92 Kbps", rate.SelectedItem);
            rate.SelectedIndex = 0;
            Assert.Equal(34, (int)g.Unit.SampleRate);
        }

        /// <summary>
        /// U3 is tested without an AllLocked row. The other rows expect the same results as U2,
        /// with MessageIntervalUpDown as the other control.
        /// </summary>
        [Theory]
        [InlineData(U3.LockValues.AllDisabled, false, false, false)]
        [InlineData(U3.LockValues.AllEnabled, true, true, true)]
        [InlineData(U3.LockValues.AllShow, true, true, false)]
        [InlineData(U3.LockValues.AllGreyEnabled, false, true, true)]
        public void Unit3_main_form_lock_states_reach_their_branch(U3.LockValues state, bool phone, bool password, bool other)
        {
            U3 tab = new U3();
            tab.Reset(Record("81234"));
            tab.Lock(state);
            Assert.Equal(phone, TabTestHelp.Find<TextBox>(tab, "UnitTelephoneNoText").Enabled);
            Assert.Equal(password, TabTestHelp.Find<TextBox>(tab, "Password2Text").Enabled);
            Assert.Equal(other, TabTestHelp.Find<NumericUpDown>(tab, "MessageIntervalUpDown").Enabled);
        }
    }
}
