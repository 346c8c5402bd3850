using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrinoFen;
using CustomerFormControl;
using Xunit;

namespace Tests.Tabs
{
    /// <summary>
    /// Each test loads one record into a fresh CustomerControl and checks what the tab shows, what
    /// it writes back and which DataChanged names it raises.
    /// </summary>
    public class CustomerControlTests
    {
        /// <summary>
        /// Only the first note slot is filled, so a later slot such as Notes[1] keeps a null
        /// Description.
        /// </summary>
        static TALVONIAStudioGlobal Record()
        {
            TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
            g.Unit.SerialNo = "K1234";
            g.Customer.Customer = "Acme Diner";
            g.Customer.City = "Springfield";
            g.Notes[0].DateTime = new DateTime(2024, 3, 2, 14, 30, 0);
            g.Notes[0].Logon = "alex";
            g.Notes[0].Description = "Call before noon";
            return g;
        }

        [Fact]
        public void Reset_shows_the_customer_and_an_edit_reaches_the_global()
        {
            TALVONIAStudioGlobal g = Record();
            TALVONIAStudioGroups groups = new TALVONIAStudioGroups();
            // With one group added, the test expects that group at index 1 of GroupCombo.
            groups.Add("Lobby", "K7");
            CustomerControl tab = new CustomerControl();
            tab.Reset(g, groups);
            // Subscribed after Reset, so only edits made from here on are recorded and the values
            // Reset loads are not.
            var changes = TabTestHelp.Changes(tab);
            TextBox customer = TabTestHelp.Find<TextBox>(tab, "CustomerText");
            Assert.Equal("Acme Diner", customer.Text);
            Assert.Equal("Springfield", TabTestHelp.Find<TextBox>(tab, "CityText").Text);
            Assert.Empty(changes);

            // Text edits reach the global at once rather than waiting for PreSave.
            customer.Text = "Acme Grill";
            Assert.Equal("Acme Grill", g.Customer.Customer);
            Assert.Contains("Customer", changes);

            // A pick from the drop-down list (under Mono it raises no TextChanged).
            TabTestHelp.Find<ComboBox>(tab, "GroupCombo").SelectedIndex = 1;
            Assert.Equal("Lobby", g.Customer.GroupName);
        }

        [Theory]
        [InlineData("en-US")]
        [InlineData("de-DE")] // times without AM/PM
        public void A_note_edited_in_the_list_is_written_to_the_global_on_presave(string name)
        {
            // The thread's culture is saved here and restored in the finally block, so later tests
            // on the same thread keep their own culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            try
            {
                TALVONIAStudioGlobal g = Record();
                CustomerControl tab = new CustomerControl();
                tab.Reset(g, new TALVONIAStudioGroups());
                var changes = TabTestHelp.Changes(tab);
                MultiLineListBox notes = TabTestHelp.Find<MultiLineListBox>(tab, "notesList");
                // The list holds a header row and then one row per note, so a single note gives 2
                // items with the description at index 1.
                Assert.Equal(2, notes.Items.Count);
                Assert.Equal("Call before noon", notes.Items[1]);

                // The header row is read-only: F2 on it opens no editor.
                notes.SelectedIndex = 0;
                PressF2(notes);
                // Controls[0] is the list's in-place editor and stays hidden when no edit starts.
                Assert.False(notes.Controls[0].Visible);

                notes.SelectedIndex = 1;
                PressF2(notes);
                notes.Controls[0].Text = "Call after noon";
                // StopEditing commits the text to the list and raises "Note", but the global is
                // only asserted after PreSave.
                notes.StopEditing();
                Assert.Contains("Note", changes);

                // The logon and time must come back unchanged under both cultures, not only the
                // edited description.
                tab.PreSave();
                Assert.Equal("Call after noon", g.Notes[0].Description);
                Assert.Equal("alex", g.Notes[0].Logon);
                Assert.Equal(new DateTime(2024, 3, 2, 14, 30, 0), g.Notes[0].DateTime);
                // No note was added, so the second slot stays empty.
                Assert.Null(g.Notes[1].Description);
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        /// <summary>
        /// OnKeyDown is protected, so it is invoked by reflection to deliver F2 without a shown
        /// window or keyboard focus.
        /// </summary>
        static void PressF2(Control c)
        {
            // If OnKeyDown cannot be found, GetMethod returns null and the Invoke call throws, so
            // the test fails here.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(Keys.F2) });
        }

        /// <summary>
        /// Only AllClearText enables the add-note button, and AllGreyEnabled disables the same
        /// three controls as AllDisabled.
        /// </summary>
        [Theory]
        [InlineData(CustomerControl.LockValues.AllDisabled, false, false, false)]
        [InlineData(CustomerControl.LockValues.AllLocked, false, true, false)]
        [InlineData(CustomerControl.LockValues.AllEnabled, true, true, false)]
        [InlineData(CustomerControl.LockValues.AllClearText, true, true, true)]
        [InlineData(CustomerControl.LockValues.AllGreyEnabled, false, false, false)]
        public void Main_form_lock_states_reach_their_branch(CustomerControl.LockValues state, bool fields, bool group, bool notes)
        {
            CustomerControl tab = new CustomerControl();
            tab.Reset(Record(), new TALVONIAStudioGroups());
            tab.Lock(state);
            Assert.Equal(fields, TabTestHelp.Find<TextBox>(tab, "CustomerText").Enabled);
            Assert.Equal(group, TabTestHelp.Find<ComboBox>(tab, "GroupCombo").Enabled);
            Assert.Equal(notes, TabTestHelp.Find<Button>(tab, "addNewNote").Enabled);
        }
    }
}
