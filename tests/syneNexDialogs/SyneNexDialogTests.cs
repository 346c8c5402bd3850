using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrinoFen;
using Microsoft.Win32;
using SQLAccess;
using Tests.Support;
using Xunit;
using static Tests.syneNex.MainFormDriver;

namespace Tests.syneNexDialogs
{
    /// <summary>The registry pointed at the SQL Server stand-in, with the database created.</summary>
    public class DialogsDatabase
    {
        /// <summary>
        /// No records are added here; each test adds its own.
        /// </summary>
        public DialogsDatabase()
        {
            UseDatabase();
        }
    }

    /// <summary>
    /// syneNex's dialogs driven from the main window's menus, as Program.Main runs it, each on
    /// its own STA thread; the dialogs are answered by clicking their buttons.
    /// </summary>
    [Collection("Registry")]
    public class SyneNexDialogTests : IClassFixture<DialogsDatabase>
    {
        private readonly DialogsDatabase db;

        public SyneNexDialogTests(DialogsDatabase db)
        {
            this.db = db;
        }

        /// <summary>Answers the next MyMessageBox with the given ButtonID.</summary>
        private static void Answer(int id)
        {
            WhenModal(d =>
            {
                if (d.GetType().Name != "MyMessageBox") return false;
                // By the tests below, Button1 goes ahead and Button0 cancels.
                ClickIn(d, "Button" + id);
                return true;
            });
        }

        /// <summary>Closes the notice the reload shows once the last record of a view is gone.</summary>
        private static void NoRecordsLeft()
        {
            WhenModal(d =>
            {
                if (d.Text != "No Records Available") return false;
                d.Close();
                return true;
            });
        }

        /// <summary>Opens Groups mode on the named group through GroupPick.</summary>
        private static void PickGroup(Form f, string name)
        {
            WhenModal(d =>
            {
                if (d.GetType().Name != "GroupPick") return false;
                ListBox groups = Get<ListBox>(d, "GroupList");
                // Entries start with the group name but may carry more after it.
                groups.SelectedIndex = groups.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith(name));
                ClickIn(d, "OKButton");
                return true;
            });
            Click(f, "GroupsMenuItem");
        }

        private static void Navigate(Form f, string serial)
        {
            f.GetType().GetMethod("Navigate").Invoke(f, new object[] { "BYSN:" + serial, 1, false });
            Pump();
        }

        private static int Count(string table, string serial)
        {
            return ((List<Dictionary<string, object>>)TALVONIAStudioDatabase.RunQueryExtended("SELECT SerialNo FROM " + table + " WHERE SerialNo = @sn",
                null, new Dictionary<string, object> { { "@sn", serial } }, true)).Count;
        }

        [Fact]
        public void LoadAndConnectBackAreCreatedFromARecordAndDeleted()
        {
            AddCustomer("K8100001", "Schedule Test", "");
            OnMainForm(f =>
            {
                Navigate(f, "K8100001");
                Answer(1);
                Click(f, "LoadsMenuItem");
                // The load view reports 3, the connect-back view 4, and a cancelled choice leaves
                // 1.
                Assert.Equal(3, logclass.GlobalOpenForm);
                Assert.Equal("K8100001", Shown(f).Unit.SerialNo);
                Assert.Equal(1, Count("LoadUnit", "K8100001"));
                // The load view is laid out for editing: a firmware image can be queued for it.
                Assert.True(Get<ToolStripButton>(f, "toolstripFirmwareUpdate").Enabled);
                // An extra field typed on the load stays with the load.
                Get<TextBox>(f, "textBox1").Text = "Front door";
                // Both answers are set before Delete: first the confirmation, then the notice
                // shown because the only load is gone.
                Answer(1);
                NoRecordsLeft();
                Click(f, "DeleteMenuItem");
                Pump();
                Assert.Equal(0, Count("LoadUnit", "K8100001"));

                Navigate(f, "K8100001");
                Answer(1);
                Click(f, "ConnectBacksMenuItem");
                Assert.Equal(4, logclass.GlobalOpenForm);
                Assert.Equal(1, Count("ConnectBackUnit", "K8100001"));
                Assert.True(Get<ToolStripButton>(f, "toolstripFirmwareUpdate").Enabled);
                // Text typed on the load does not carry over to the connect-back view.
                Assert.Equal("", Get<TextBox>(f, "textBox1").Text);
                Answer(1);
                NoRecordsLeft();
                Click(f, "DeleteMenuItem");
                Pump();
                Assert.Equal(0, Count("ConnectBackUnit", "K8100001"));
            });
        }

        [Fact]
        public void SchedulingAConnectBackMarksTheUnitsOtherPendingOnesRedundant()
        {
            AddCustomer("K8100003", "Redundant Test", "");
            AddCustomer("K8100004", "Other Unit", "");
            OnMainForm(f =>
            {
                // K8100003 is scheduled twice and K8100004 once. Only the earlier pending entry of
                // the same unit becomes redundant.
                foreach (string serial in new[] { "K8100004", "K8100003", "K8100003" })
                {
                    Navigate(f, serial);
                    Answer(1);
                    Click(f, "ConnectBacksMenuItem");
                    Get<TabControl>(f, "TabControl").SelectedTab = Get<TabPage>(f, "theSchedule");
                    Get<Button>(f, "ScheduleButton").PerformClick();
                    Pump();
                }
                Func<string, List<object>> status = sn => Tests.SQLAccess.DatabaseFixture.Column(
                    "SELECT Status FROM ConnectBackSchedule WHERE UnitID = '" + sn + "' ORDER BY ConnectBackScheduleID");
                Assert.Equal(new object[] { "Redundant Record", "Pending" }, status("K8100003"));
                Assert.Equal(new object[] { "Pending" }, status("K8100004"));
            });
        }

        [Fact]
        public void ConnectBacksAreDeletedBySerial()
        {
            AddCustomer("K8100005", "By Serial", "");
            OnMainForm(f =>
            {
                // A connect-back made after the window last browsed the connect-backs.
                TALVONIAStudioGlobal cb = new TALVONIAStudioGlobal();
                new TALVONIAStudioDatabase().ReadDatabase("K8100005", cb, 0, 1, false, "", true);
                new TALVONIAStudioDatabase().CreateConnectBackDatabase("K8100005", cb, DateTime.Now, DateTime.Now, "Pending");
                bool deleted = false;
                WhenModal(d =>
                {
                    // Matching only while the serial box is empty keeps this handler from taking
                    // the dialog again after the serial is typed. Control 1 is the serial box and
                    // control 2 the button.
                    if (d.Text != "Delete Connect-Back Records By Serial" || d.Controls[1].Text != "") return false;
                    WhenModal(b => { if (b.Text != "Deletetion Verification") return false; Press(b, DialogResult.Yes); return true; });
                    // Any other box after the verification is the result. On anything but "Process
                    // Completed", the By Serial dialog is closed here so the test does not hang.
                    WhenModal(b => { if (b == d || b.Text == "Deletetion Verification") return false; deleted = b.Text == "Process Completed"; b.Close(); if (!deleted) d.Close(); return true; });
                    d.Controls[1].Text = "K8100005";
                    ((Button)d.Controls[2]).PerformClick();
                    return true;
                });
                Click(f, "deleteConnectBacksBySerialToolStripMenuItem");
                Pump();
                Assert.True(deleted);
                Assert.Equal(0, Count("ConnectBackUnit", "K8100005"));
                // On success, the By Serial dialog has closed by itself.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), o => o.Text == "Delete Connect-Back Records By Serial");
            });
        }

        [Fact]
        public void CancelledChoiceCreatesNothing()
        {
            AddCustomer("K8100002", "Cancel Test", "");
            OnMainForm(f =>
            {
                Navigate(f, "K8100002");
                Answer(0);
                Click(f, "LoadsMenuItem");
                Assert.Equal(1, logclass.GlobalOpenForm);
                Assert.Equal(0, Count("LoadUnit", "K8100002"));
            });
        }

        [Fact]
        public void GroupLoadIsScheduledForEveryUnitOfTheGroup()
        {
            AddCustomer("K8200001", "Group A", "East");
            AddCustomer("K8200002", "Group B", "East");
            OnMainForm(f =>
            {
                PickGroup(f, "East");
                Assert.Equal(6, logclass.GlobalOpenForm);
                // A group opens on its template, which has this serial.
                Assert.Equal("K0000000", Shown(f).Unit.SerialNo);

                // The target group as the Customer tab's group box records it.
                Shown(f).Customer.GroupName = "East";
                // A line typed on the template's LCD tab reaches every load.
                Control line1 = Get<Control>(f, "lcdControl11").Controls.Find("LCDLine1Text", true)[0];
                Assert.True(line1.Enabled);
                line1.Text = "WELCOME";
                // Closes the next dialog after scheduling, whatever it says.
                WhenModal(d => { d.Close(); return true; });
                Get<TabControl>(f, "TabControl").SelectedTab = Get<TabPage>(f, "theSchedule");
                Get<Button>(f, "ScheduleLoad").PerformClick();
                Pump();
                Assert.Equal(1, Count("LoadUnit", "K8200001"));
                Assert.Equal(1, Count("LoadUnit", "K8200002"));
                // Both units' loads carry the line typed on the template.
                Assert.Equal(new object[] { "WELCOME", "WELCOME" }, Tests.SQLAccess.DatabaseFixture.Column("SELECT [LCD1] FROM [LoadUnit] WHERE [SerialNo] IN ('K8200001', 'K8200002')"));
            });
        }

        [Fact]
        public void ILinkDefaultsReachANewGroupRecord()
        {
            AddCustomer("K8300001", "Defaults Test", "West");
            try
            {
                OnMainForm(f =>
                {
                    WhenModal(d =>
                    {
                        if (d.GetType().Name != "iLinkDefaults") return false;
                        // The defaults are saved under the iLinkDefaults registry key, which the
                        // finally block removes.
                        d.Controls.Find("portText", true)[0].Text = "4321";
                        d.Controls.Find("avolText", true)[0].Text = "77";
                        ClickIn(d, "SaveButton");
                        return true;
                    });
                    Click(f, "configureILinkDefaultSettingsToolStripMenuItem");

                    PickGroup(f, "West");
                    Assert.Equal(6, logclass.GlobalOpenForm);
                    // A group record opened after the save takes both values typed in the defaults
                    // dialog.
                    Assert.Equal(4321, Shown(f).Unit.ConnectBackPort);
                    Assert.Equal(77, Shown(f).Unit.ChannelAAudioVolume);
                });
            }
            finally
            {
                new TALVONIAStudioRegistry().Key.DeleteSubKeyTree("iLinkDefaults", false);
            }
        }
    }

    /// <summary>The "clean registry of TCA modems" dialog on a test key of its own.</summary>
    [Collection("Registry")]
    public class RegistryCleanTests
    {
        [Fact]
        public void RegistryCleanFindsAndDeletesTheModemKeys()
        {
            // A unique marker makes sure only this test's key matches the search.
            string marker = "TCA" + Guid.NewGuid().ToString("N");
            string path = "Software\\syneNexDialogTests\\" + marker;
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(path))
                k.SetValue("Port", "COM9");
            List<string> found = null;
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                // The dialog type is loaded by name from the syneNex assembly.
                Form clean = (Form)Activator.CreateInstance(Type.GetType("syneNex.MyListBox, syneNex"));
                // The work runs once the dialog is shown, on its own message loop. Close runs in
                // every case so ShowDialog returns.
                clean.Shown += (s, e) =>
                {
                    try
                    {
                        clean.Controls.Find("FindText", true)[0].Text = marker;
                        ClickIn(clean, "SearchButton");
                        found = clean.Controls.OfType<ListBox>().Single().Items.Cast<object>().Select(o => o.ToString()).ToList();
                        ClickIn(clean, "DeleteButton");
                    }
                    catch (Exception ex) { failure = ex; }
                    clean.Close();
                };
                clean.ShowDialog();
            });
            // The dialog runs on an STA thread.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ui.Join();
            // Rethrown on the test thread so the test fails with the dialog's message.
            if (failure != null) throw new Exception(failure.Message, failure);
            // Matches are listed as "Key=..." entries ending in the key name. The case of the name
            // is ignored.
            Assert.Contains(found, s => s.StartsWith("Key=") && s.EndsWith(marker, StringComparison.OrdinalIgnoreCase));
            Assert.Null(Registry.CurrentUser.OpenSubKey(path));
            // Removes the parent test key, which the dialog does not delete.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\syneNexDialogTests", false);
        }
    }
}
