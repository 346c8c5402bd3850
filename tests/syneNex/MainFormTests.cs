using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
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

namespace Tests.syneNex
{
    /// <summary>
    /// The registry pointed at the shared SQL stand-in (127.0.0.1,port, SQL login), as the settings
    /// dialog leaves it on a first start, with the database created.
    /// </summary>
    public class SyneNexDatabase
    {
        public SyneNexDatabase()
        {
            // No record is added here beyond the one below, which is only there so MainForm_Load
            // gets past its empty-database box.
            UseDatabase();
            // With no record at all, MainForm_Load stops at a "No Records Available" box.
            AddCustomer("K1000001", "Open Test");
        }
    }

    /// <summary>
    /// Each test opens syneNex.MainForm as Program.Main does (new MainForm, run as the
    /// application window) on its own STA thread, works it through its menus and toolbar, and
    /// closes it.
    /// </summary>
    [Collection("Registry")]
    public class MainFormTests : IClassFixture<SyneNexDatabase>
    {
        private readonly SyneNexDatabase db;

        /// <summary>
        /// Taking the fixture makes xUnit build it once, before the first test of the class.
        /// </summary>
        public MainFormTests(SyneNexDatabase db)
        {
            this.db = db;
        }

        [Fact]
        public void WindowOpensWithMenusAndTabs()
        {
            OnMainForm(f =>
            {
                MenuStrip menu = Get<MenuStrip>(f, "MenuStrip");
                Assert.Equal(new[] { "&File", "&Edit", "&Tools", "&Communications", "&Help" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.True(Get<System.Windows.Forms.Timer>(f, "GuiTimer").Enabled);
                TabControl tabs = Get<TabControl>(f, "TabControl");
                Assert.Contains(Get<TabPage>(f, "theCustomerTab"), tabs.TabPages.Cast<TabPage>());
                Assert.Contains(Get<TabPage>(f, "theILINK"), tabs.TabPages.Cast<TabPage>());
                // The window opens on a record, so a serial is already shown.
                Assert.False(string.IsNullOrEmpty(Shown(f).Unit.SerialNo));
            });
        }

        [Fact]
        public void NewCustomerEnteredByHandIsSavedAndShown()
        {
            OnMainForm(f =>
            {
                ToolStripLabel records = Get<ToolStripLabel>(f, "recordsLabel");
                // The label's first word is the record count.
                int before = int.Parse(records.Text.Split(' ')[0]);
                // The answer is set up before the menu click that opens the dialog.
                WhenModal(d =>
                {
                    if (d.GetType().Name != "NewCustomer") return false;
                    Get<RadioButton>(d, "ManualCheckBox").Checked = true;
                    Get<TextBox>(d, "SerialNoText").Text = "K2000002";
                    Get<ComboBox>(d, "UnitMemoryCombo").SelectedIndex = 0;
                    Get<ComboBox>(d, "FirmwareVersionCombo").SelectedIndex = 0;
                    Get<Button>(d, "CreateButton").PerformClick();
                    // The manual path saves on a worker thread and leaves the dialog open; it is
                    // closed once the record is written and Create is enabled again.
                    WhenModal(d2 =>
                    {
                        // Returning false leaves this handler waiting. The dialog is closed only
                        // once Create is enabled again and the record exists in the database.
                        if (d2 != d || !Get<Button>(d, "CreateButton").Enabled
                            || !new TALVONIAStudioDatabase().CheckIfCustomerRecordExists("K2000002")) return false;
                        d.Close();
                        return true;
                    });
                    return true;
                });
                Click(f, "NewMenuItem");
                // Gives the worker thread time to write the record before the count is read.
                Pump(1500);
                Assert.Equal(before + 1, int.Parse(records.Text.Split(' ')[0]));
                // The arguments are the same as those used by every other test that opens a record
                // by serial.
                f.GetType().GetMethod("Navigate").Invoke(f, new object[] { "BYSN:K2000002", 1, false });
                Pump();
                Assert.Equal("K2000002", Shown(f).Unit.SerialNo);
            });
        }

        [Fact]
        public void SpDebugShowsThePlayListCaptureOfTheRecord()
        {
            OnMainForm(f =>
            {
                // The debug view is switched on here and off again in the finally block, so later
                // tests do not start with it open.
                Click(f, "sPDebugToolStripMenuItem");
                try
                {
                    f.GetType().GetMethod("Navigate").Invoke(f, new object[] { "BYSN:K1000001", 1, false });
                    Pump();
                    // Calls the label's private click handler directly.
                    f.GetType().GetMethod("spLBL_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { Get<Label>(f, "spLBL"), EventArgs.Empty });
                    TreeView tree = Get<TreeView>(Application.OpenForms.Cast<Form>().Single(w => w.Name == "spDebug"), "DebugTree");
                    TreeNode channelA = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "K1000001 - Channel 0");
                    Assert.Equal("Clearing Playlist Nodes", channelA.Nodes[0].Text);
                }
                finally
                {
                    Click(f, "sPDebugToolStripMenuItem");
                }
            });
        }

        [Fact]
        public void LargeTelinkRecordShowsItsTab()
        {
            // This serial has no leading K. The window is expected to show the LARGETELINK tab in
            // place of the iLINK tab.
            AddCustomer("90000009", "Large Telink");
            OnMainForm(f =>
            {
                f.GetType().GetMethod("Navigate").Invoke(f, new object[] { "BYSN:90000009", 1, false });
                Pump();
                TabControl tabs = Get<TabControl>(f, "TabControl");
                Assert.Contains(Get<TabPage>(f, "theLARGETELINK"), tabs.TabPages.Cast<TabPage>());
                Assert.DoesNotContain(Get<TabPage>(f, "theILINK"), tabs.TabPages.Cast<TabPage>());
            });
        }

        [Fact]
        public void BrowsingFirstNextPreviousLastAndHistory()
        {
            // Two extra records make sure the last and the one before it differ.
            AddCustomer("K3000001", "Browse A");
            AddCustomer("K3000002", "Browse B");
            OnMainForm(f =>
            {
                Click(f, "NavigatorMoveLastItem");
                string last = Shown(f).Unit.SerialNo;
                Click(f, "NavigatorMovePreviousItem");
                string before = Shown(f).Unit.SerialNo;
                Assert.NotEqual(last, before);
                Click(f, "NavigatorMoveNextItem");
                Assert.Equal(last, Shown(f).Unit.SerialNo);
                Click(f, "NavigatorMoveFirstItem");
                // The position box counts from 1.
                Assert.Equal("1", Get<ToolStripTextBox>(f, "NavigatorPositionItem").Text);

                ToolStripDropDownButton history = Get<ToolStripDropDownButton>(f, "HistoryToolStripDropDownButton");
                // History entries start with the serial they lead to.
                ToolStripItem entry = history.DropDownItems.Cast<ToolStripItem>().First(i => i.Text.StartsWith(before));
                entry.PerformClick();
                Pump();
                Assert.Equal(before, Shown(f).Unit.SerialNo);
            });
        }

        [Fact]
        public void QuickScanReachesTheLastCustomerRecord()
        {
            AddCustomer("K3000003", "Scan A");
            AddCustomer("K3000004", "Scan B");
            OnMainForm(f =>
            {
                Click(f, "NavigatorMoveLastItem");
                string last = Shown(f).Unit.SerialNo;
                Click(f, "NavigatorMoveFirstItem");
                Assert.NotEqual(last, Shown(f).Unit.SerialNo);
                // Closes the "Scan Complete!" box, which is opened by the scan below.
                WhenModal(d => { d.Close(); return true; }); // "Scan Complete!"
                Click(f, "quickScanOfAllCustomerRecordsToolStripMenuItem");
                // The scan leaves the window on the last record.
                Assert.Equal(last, Shown(f).Unit.SerialNo);
            });
        }

        [Fact]
        public void QuickSearchAndSearchWindowFindARecord()
        {
            AddCustomer("K4000004", "Searchable Customer");
            OnMainForm(f =>
            {
                Click(f, "serialToolStripMenuItem");
                Get<ToolStripTextBox>(f, "uniSearchToolStripTextBox").Text = "K400000";
                Pump();
                ListBox results = Get<ListBox>(f, "uniSearchResultListBox");
                Assert.Contains("K4000004", results.Items.Cast<object>().Select(o => o.ToString()));
                Assert.Equal(160, results.Width);   // the box's designed width, not its text's
                results.SelectedIndex = results.Items.IndexOf("K4000004");
                Pump();
                Assert.Equal("K4000004", Shown(f).Unit.SerialNo);

                Click(f, "customersearch");
                Form search = Application.OpenForms.Cast<Form>().First(o => o.Name == "search");
                // The search window must open at a point inside the screen's working area.
                Assert.True(Screen.FromControl(f).WorkingArea.Contains(search.Location));
                Get<RadioButton>(search, "cutomerRadioButton").Checked = true;
                Get<TextBox>(search, "filterString").Text = "Searchable";
                Pump();
                Assert.True(Get<DataGridView>(search, "QueryResultsDataGrid").Rows.Count > 0);
                search.Close();
            });
        }

        [Fact]
        public void SaveAfterEditAndCancel()
        {
            AddCustomer("K5000005", "Before Edit");
            OnMainForm(f =>
            {
                f.GetType().GetMethod("Navigate").Invoke(f, new object[] { "BYSN:K5000005", 1, false });
                Pump();
                // The value is changed in the record itself, not through a control, so
                // user_changed is set by hand as an edit would set it.
                Shown(f).Customer.Customer = "After Edit";
                f.GetType().GetField("user_changed").SetValue(f, true);
                Pump();
                Click(f, "SaveMenuItem");
                Pump();
                TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
                // The value is read back into a fresh object so the check sees the stored value,
                // not the window's copy.
                new TALVONIAStudioDatabase().ReadDatabase("K5000005", g, 0, 1, false, "", true);
                Assert.Equal("After Edit", g.Customer.Customer);

                Shown(f).Customer.Customer = "Not Kept";
                f.GetType().GetField("user_changed").SetValue(f, true);
                Pump();
                Assert.True(Get<ToolStripButton>(f, "CancelToolStripButton").Enabled);
                Assert.True(Get<ToolStripMenuItem>(f, "CancelMenuItem").Enabled);
                Click(f, "CancelToolStripButton");
                // Cancel restores the last saved value, not the original one.
                Assert.Equal("After Edit", Shown(f).Customer.Customer);
            });
        }

        [Fact]
        public void DeleteRemovesTheRecord()
        {
            AddCustomer("K6000006", "To Delete");
            OnMainForm(f =>
            {
                f.GetType().GetMethod("Navigate").Invoke(f, new object[] { "BYSN:K6000006", 1, false });
                Pump();
                WhenModal(d => { Press(d, DialogResult.Yes); return true; });
                Click(f, "DeleteMenuItem");
                Pump();
                Assert.False(new TALVONIAStudioDatabase().CheckIfCustomerRecordExists("K6000006"));
                // After the delete, the window moves to another record.
                Assert.NotEqual("K6000006", Shown(f).Unit.SerialNo);
            });
        }

        [Fact]
        public void SearchWindowDeletesAUnitWithItsLoadsAndConnectBacks()
        {
            TALVONIAStudioDatabase db = new TALVONIAStudioDatabase();
            foreach (string sn in new[] { "K6100001", "K6100002" })
            {
                AddCustomer(sn, "Search Delete");
                TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
                db.ReadDatabase(sn, g, 0, 1, false, "", true);
                db.CreateLoadDatabase(sn, g, DateTime.Now, DateTime.Now, "Pending", 1);
                db.ReadDatabase(sn, g, 0, 1, false, "", true);
                db.CreateConnectBackDatabase(sn, g, DateTime.Now, DateTime.Now, "Pending");
            }
            OnMainForm(f =>
            {
                Click(f, "customersearch");
                Form search = Application.OpenForms.Cast<Form>().First(o => o.Name == "search");
                Get<RadioButton>(search, "serialRadioButton").Checked = true;
                Get<TextBox>(search, "filterString").Text = "K6100001";
                Pump();
                DataGridView grid = Get<DataGridView>(search, "QueryResultsDataGrid");
                // Cell 3 holds the serial.
                grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[3].Value) == "K6100001").Selected = true;
                // The two answers are set up in the order their dialogs appear.
                WhenModal(d => { if (d.Text != "Record Delete Warning") return false; Press(d, DialogResult.Yes); return true; });
                WhenModal(d => { if (d.Text != "Deletion Confirmation") return false; d.Close(); return true; });
                Get<ToolStripMenuItem>(search, "deleteSelectedRecordsToolStripMenuItem").PerformClick();
                Pump();
                search.Close();
                Assert.False(db.CheckIfCustomerRecordExists("K6100001"));
                foreach (string table in new[] { "LoadUnit", "ConnectBackUnit" })
                {
                    Assert.Empty(Tests.SQLAccess.DatabaseFixture.Column("SELECT [SerialNo] FROM [" + table + "] WHERE [SerialNo] = 'K6100001'"));
                    // The other unit's load and connect-back rows must survive the delete.
                    Assert.Single(Tests.SQLAccess.DatabaseFixture.Column("SELECT [SerialNo] FROM [" + table + "] WHERE [SerialNo] = 'K6100002'"));
                }
            });
        }

        [Fact]
        public void ExportToXmlAndImportItBack()
        {
            AddCustomer("K7000007", "Xml Round Trip", "XmlGroup");
            // A unique name keeps runs from reading one another's files.
            string file = Path.Combine(Path.GetTempPath(), "syneNex" + Guid.NewGuid().ToString("N") + ".xml");
            OnMainForm(f =>
            {
                f.GetType().GetMethod("Navigate").Invoke(f, new object[] { "BYSN:K7000007", 1, false });
                Pump();
                // The file dialogs are answered by typing the file name and pressing Save/Open.
                Func<Form, bool> pick = d =>
                {
                    // The editable combo box is the file dialog's name field, and its accept
                    // button is Save or Open.
                    d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    ((Button)d.AcceptButton).PerformClick();
                    return true;
                };
                // The value is marked before export. The group template shows a different one, so
                // finding it again after import proves the import read the file.
                Shown(f).Library[0].FileName = "Kept.wav";
                WhenModal(pick);
                Click(f, "exportToolStripMenuItem");
                string xml = File.ReadAllText(file);
                Assert.Contains("Xml Round Trip", xml);
                Assert.Contains("K7000007", xml);

                // Browsing offers only Export; Import is offered where the channels are
                // editable, e.g. on the template of an iLink group.
                Assert.False(Get<ToolStripMenuItem>(f, "importToolStripMenuItem").Enabled);
                WhenModal(d =>
                {
                    if (d.GetType().Name != "GroupPick") return false;
                    ListBox groups = Get<ListBox>(d, "GroupList");
                    groups.SelectedIndex = groups.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith("XmlGroup"));
                    Get<Button>(d, "OKButton").PerformClick();
                    return true;
                });
                Click(f, "GroupsMenuItem");
                // 6 is the value the window reports after opening a group, as in the dialog tests.
                Assert.Equal(6, logclass.GlobalOpenForm);

                // Import All brings in the exported library and both channels.
                Assert.NotEqual("Kept.wav", Shown(f).Library[0].FileName);
                WhenModal(pick);
                Click(f, "AllImport");
                Assert.Equal("Kept.wav", Shown(f).Library[0].FileName);
                // An import counts as an unsaved change.
                Assert.True((bool)f.GetType().GetField("user_changed").GetValue(f));
            });
            File.Delete(file);
        }

        [Fact]
        public void ConnectedILinkReadsItsExtendedVersionAndTakesGenrePlay()
        {
            // A fresh record of an iLink on 7.36 (U8) and a genre holding a file
            const string serial = "K8000008";
            TALVONIAStudioGlobal rec = new TALVONIAStudioGlobal();
            rec.Unit.SerialNo = serial;
            // The stored firmware is 7.01, while the unit below reports 7.36 and "K-V7-36-U8". The
            // checks show that the connect reads and stores the extended value.
            rec.Unit.Firmware = "7.01";
            rec.Unit.IPAddress = "127.0.0.1";
            rec.Unit.Password = "TLKDIG";
            rec.Customer.Customer = "Genre Unit";
            new TALVONIAStudioDatabase().WriteDatabase(serial, rec, -1, 1, 0, true);
            using (Tests.GenrePlayTests.GenreDatabaseFixture files = new Tests.GenrePlayTests.GenreDatabaseFixture())
            {
                // Genres left by other tests point at deleted files.
                Tests.GenrePlayTests.GenreDatabaseFixture.Clear(); // no genres of other tests, whose files are gone
                string wav = files.Wav("extchill.wav");
                GenrePlay.DatabaseMethods.AddGenre("ExtChill");
                GenrePlay.DatabaseMethods.SetGenreDefault("ExtChill", true);
                GenrePlay.DatabaseMethods.SaveFile(1, "No", GenrePlay.GenreFileIdCreator.GetID(wav, "ExtChill"), wav, "ExtChill");
                // Port 0 makes the server pick its port, which is then written to the registry
                // value the connect reads.
                iLinkUnit.UnitServer unit = new iLinkUnit.UnitServer(0, serial, "TLKDIG", "7.36", "K-V7-36-U8");
                unit.Start();
                new TALVONIAStudioRegistry().Key.SetValue(global::NetConnect.DirectConnect.UnitPortValue, unit.Port);
                try
                {
                    OnMainForm(f =>
                    {
                        f.GetType().GetMethod("Navigate").Invoke(f, new object[] { "BYSN:" + serial, 1, false });
                        Pump();
                        Click(f, "ConnectToolStripButton");
                        // Waits up to 50 × 200 ms = 10 s. The navigator label becomes the failure
                        // message.
                        for (int i = 0; i < 50 && !logclass.connected; i++) Pump(200);
                        Assert.True(logclass.connected, Get<ToolStripLabel>(f, "NavigatorLabel").Text);
                        Assert.Equal("K-V7-36-U8", Shown(f).Unit.FirmwareEX);

                        // Enable Genre Play on the iLINK tab, then Upload
                        CheckBox genrePlay = Get<Unit1FormControl.Unit1FormControl>(f, "unit1Form").EnableGenrePlayCheckBox;
                        for (int i = 0; i < 20 && !genrePlay.Enabled; i++) Pump(200);
                        Assert.True(genrePlay.Enabled);
                        // Answers the confirmation that checking the box raises.
                        WhenModal(d => { Press(d, DialogResult.Yes); return true; });
                        genrePlay.Checked = true;
                        Pump();
                        Click(f, "UploadToolStripButton");
                        // Waits up to 10 s for the upload flag to clear.
                        for (int i = 0; i < 50 && (bool)f.GetType().GetField("uploading", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f); i++) Pump(200);
                        Assert.Contains("@ExtChill", unit.Genres);
                        global::NetConnect.DirectConnect dc = Get<global::NetConnect.DirectConnect>(f, "DirectConnect");
                        Assert.Equal("ExtChill", GenrePlay.UnitHandler.GetSelectedGenre(ref dc));
                        Click(f, "DisconnectToolStripButton");
                        // Disconnects before the finally block stops the unit.
                        for (int i = 0; i < 50 && logclass.connected; i++) Pump(200);
                    });
                }
                finally
                {
                    unit.Stop();
                }
            }
            TALVONIAStudioGlobal g = new TALVONIAStudioGlobal();
            new TALVONIAStudioDatabase().ReadDatabase(serial, g, 0, 1, false, "", true);
            // The extended firmware read over the connection has been saved to the database.
            Assert.Equal("K-V7-36-U8", g.Unit.FirmwareEX);
        }
    }
}
