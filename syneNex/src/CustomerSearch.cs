using System;
using BrinoFen;
using System.Windows.Forms;
using CustomControls;
using SQLAccess;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading;

namespace syneNex
{
    #region Public Class

    public partial class CustomerSearch : Form                                                          // Class to initialize and control the record search window; INHERITS from Form
    {
        public Microsoft.Win32.RegistryKey Key;                                                         // Set Registry Comparison Key
        public System.Drawing.Point _MainPoint;                                                         // Initialize Parent Location
        public System.Drawing.Size _MainSize;                                                           // Initialize Parent Size
        private MainForm main;                                                                          // Get Access to Main From Object

        #region D/Click Preventer

        /// <summary>
        /// Non-client left-button release, handled in WndProc to dock the form again.
        /// </summary>
        private const int WM_NCLBUTTONUP = 0x00A2;                                                      // Sites Windows Message ID for Mouse Up Event

        #endregion
        #region Protected Functions
        protected override CreateParams CreateParams                                                    // CreateParams overrided to allow DoubleBuffering for Better UI Performance
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds the flag with OR, so the extended styles already set by the base class are
                // kept.
                cp.ExStyle |= 0x02000000;                                                               // Add DoubleBuffering flags to Class
                return cp;
            }
        }
        #endregion

        #region Members

        // Initialize localized Database object
        private TALVONIAStudioDatabase Database = new TALVONIAStudioDatabase();                                   // MySQL Database Driver Object with a Shared Connection
        /// <summary>
        /// Search-mode numbers differ from the SearchType values saved through TALVONIAStudioRegistry:
        /// mode 1/2/3/4/5 is customer/group/account/serial/telephone, while SearchType 0/1/2/3/4 is
        /// customer/account/serial/telephone/group.
        /// </summary>
        private int search_mode = 4;                                                                    // Flag to set search mode to Serial#
        private System.Collections.ArrayList L1 = new System.Collections.ArrayList();                   // ArrayList of Query Result Unit Serial#s with Quotes
        private System.Collections.ArrayList L2 = new System.Collections.ArrayList();                   // ArrayList of Query Result Corresponding Client Names with Quotes
        private System.Collections.ArrayList L3 = new System.Collections.ArrayList();                   // ArrayList of Query Result Corresponding Account Number of Client with Quotes
        private System.Collections.ArrayList L4 = new System.Collections.ArrayList();                   // ArrayList of Query Result Corresponding Group Names with Quotes
        private System.Collections.ArrayList L5 = new System.Collections.ArrayList();                   // ArrayList of Query Result Corresponding Connection Status  with Quotes
        private System.Collections.ArrayList L6 = new System.Collections.ArrayList();                   // ArrayList of Query Result Corresponding Unit Phone # with Quotes
        /// <summary>
        /// The code uses 1 for Main, 3 for Loads and 4 for Connect-Backs; the value is passed to
        /// GeneralSearch as a byte and used as the write/delete code.
        /// </summary>
        private int target = 0;																			// Table target, either NTLMAIN or NTLSCHED
        private bool Loading = false;																	// Loading prevents the selectedIndexChange event from running on First Load
        /// <summary>
        /// Shared with the runEV thread: a non-empty value is the text shown in the progress
        /// viewer, and "" tells that thread to close the viewer.
        /// </summary>
        private string evMsg = "";                                                                      // Holds a string to-be displayed on the Event Viewer Status Label
        public bool DockOff = false;                                                                    // Docking Status Flag

        #endregion

        #region Init & Populate

        /// <summary>
        /// Only the height of the minimum size is tied to the main form here; the width comes from
        /// the designer until ResizeCon recomputes it.
        /// </summary>
        public CustomerSearch(int form, System.Drawing.Size MainSize, System.Drawing.Point MainPoint, MainForm main)  // CUSTOM CONSTRUCTOR - INITIALIZES THE SEARCHFORM DEPENDING ON WHICH WAS THE CALLER
        { //"form" == 1 = "Main"  "form" == 3 = "NTLSCHED" WHERE "NTLSCHED" IS OF TYPE "LOAD"
            InitializeComponent();                                                                      // Initialize Form Components
            target = form;                                                                              // Set Target Table
            this._MainPoint = MainPoint;                                                                // Set Initial Location
            this._MainSize = MainSize;                                                                  // Set Initial Size
            this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, _MainSize.Height);       // Set Minimum Size with relation to Parent Size
            this.main = main;                                                                           // Set MainForm Access
        }
        /// <summary>
        /// Sizes the three data columns to their content once, then locks those widths and fits the
        /// form width to the visible columns.
        /// </summary>
        private void ResizeCon()                                                                        // Custom Resize Grid Function
        {
            QueryResultsDataGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;     // Autosize Each Column's with to MAX(Header, Content)
            QueryResultsDataGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;     // Autosize Each Column's with to MAX(Header, Content)
            QueryResultsDataGrid.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;     // Autosize Each Column's with to MAX(Header, Content)

            int width = QueryResultsDataGrid.Columns[0].Width;                                          // Stretch Each Column's with until contencts display properly 
            int width2 = QueryResultsDataGrid.Columns[1].Width;                                         // Stretch Each Column's with until contencts display properly
            int width3 = QueryResultsDataGrid.Columns[2].Width;                                         // Stretch Each Column's with until contencts display properly
            // Turning auto-size off after measuring and writing the width back keeps the measured
            // width without letting later row changes resize the column again.
            QueryResultsDataGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;         // Prevent AutoSize from preventing until executed again
            QueryResultsDataGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;         // Prevent AutoSize from preventing until executed again
            QueryResultsDataGrid.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;         // Prevent AutoSize from preventing until executed again
            QueryResultsDataGrid.Columns[0].Width = width;                                              // Set COl0 Width
            QueryResultsDataGrid.Columns[1].Width = width2;                                             // Set COl1 Width
            QueryResultsDataGrid.Columns[2].Width = width3;                                             // Set COl2 Width

            int tSum = 0;                                                                               // Sum to Hold new Form Width
            foreach (DataGridViewColumn dgvc in QueryResultsDataGrid.Columns)                           // For each point in all columns
            {
                if (dgvc.Visible)                                                                       // If(Visible) then
                {
                    tSum += dgvc.Width;                                                                 // Add width to Sum
                }
            }
            // The hidden serial column is not counted. Example: visible widths 150 + 160 + 90 =
            // 400, plus 37 gives 437; for Main with Status hidden, 120 + 150 + 37 = 307, which is
            // raised to 402, the designer's minimum width.
            tSum += 37;                                                                       // Add Form border Width
            if (tSum < 402)                                                                             // If(Form Width < 402) then
            {
                tSum = 402;                                                                             // Set Minimum Width to 402
            }

            if (DockOff)                                                                                // If(Form is not Docked) then
            {
                // When undocked, the width is pinned by setting minimum and maximum to the same
                // value, while the height stays free up to 10000.
                this.MaximumSize = new System.Drawing.Size(tSum, 10000);                                // Set Maximum Size to calculated Sum
                this.MinimumSize = new System.Drawing.Size(tSum, this.MinimumSize.Height);              // Set Minimum Size to Min.Width -> calculated Sum, and Min.Height -> Min.Second Dialog Height (Same as Initializer)
                Size = new System.Drawing.Size(tSum, Size.Height);                                      // Resize window Width to Sum
            }
            else                                                                                        // Else(Form is Docked)
            {
                this.MinimumSize = new System.Drawing.Size(tSum, _MainSize.Height);                     // Set Minimum Size to Min.Width -> calculated Sum, and Min.Height -> Main.Size.Height
                this.MaximumSize = new System.Drawing.Size(tSum, _MainSize.Height);                     // Set Maximum Size to Max.Width -> calculated Sum, and Max.Height -> Main.Size.Height
                Size = new System.Drawing.Size(tSum, _MainSize.Height);                                 // Resize window Width to Sum and Main.Size.Height
                // When docked, the form takes the main form's height and sits against its left
                // edge; for example a main form at X = 500 with a computed width of 437 puts this
                // form at X = 63.
                Location = new System.Drawing.Point(_MainPoint.X - Size.Width, _MainPoint.Y);           // Reset Location to Main.Location -> Width
            }
        } // Custom Grid Resize Function
        /// <summary>
        /// The Status column is shown only for loads and connect-backs; for Main it is hidden but
        /// still filled, and ResizeCon counts only visible columns.
        /// </summary>
        private void SetVisibility()                                                                    // Column Hider
        {
            if (target == 3)                                                                            // If(Targeting Loads) then
            {
                Text += " (Loads)";                                                                     // Append Text with " (Loads)"
                QueryResultsDataGrid.Columns[2].Visible = true;                                         // Set Col2.Visible -> true
            }
            else if (target == 4)                                                                       // Else if(Targeting Connect-Backs) then
            {
                Text += " (ConnectBacks)";                                                              // Append Text with " (ConnectBacks)"
                QueryResultsDataGrid.Columns[2].Visible = true;                                         // Set Col2.Visible -> true
            }
            else
            {                                                                                           // Else if(Targeting Main)
                QueryResultsDataGrid.Columns[2].Visible = false;                                        // Set Col2.Visible -> false
            }
        }
        /// <summary>
        /// Rebuilds the grid from scratch for the current target, search mode and filter text; it
        /// runs on every keystroke and on every mode or target change.
        /// </summary>
        public void Search()                                                                            // Searchiing Funtion Definition
        {
            try                                                                                         // Try-To
            {
                SetVisibility();                                                                        // Run Column Hider (Visible/Invisible)

                // GeneralSearch fills L1-L6 as parallel lists in which index i of each list
                // describes the same result; each list must hold at least resultCount entries or
                // the loop below throws.
                int resultCount = SearchAssitant.GeneralSearch(L1, L2, L3, L4, L5, L6, filterString.Text, Convert.ToByte(target));
                QueryResultsDataGrid.Rows.Clear();                                                      // Clear ResultGrid

                // Rows are collected first and added to the grid in one call after the loop.
                List<DataGridViewRow> rows = new List<DataGridViewRow>();                               // List to Hold Row Items, Reduce Resource Use and Hanging when AddingRows

                for (int i = 0; i < resultCount; i++)                                                   // For each search result, pump grid with result
                {
                    bool add = true;

                    // The blank check uses the untrimmed value of the field being searched; the
                    // mode numbers are 1 customer, 2 group, 3 account, 4 serial, and anything else
                    // telephone.
                    switch (search_mode)                                                                // Blank Item Prevention, Just In Case
                    {
                        case 1:                                                                         // Customer Search
                            if (L2[i].ToString() == "")
                            {
                                add = false;
                            }
                            break;
                        case 2:                                                                         // Group Search
                            if (L4[i].ToString() == "")
                            {
                                add = false;
                            }
                            break;
                        case 3:                                                                         // Account Search
                            if (L3[i].ToString() == "")
                            {
                                add = false;
                            }
                            break;
                        case 4:                                                                         // Serial Search
                            if (L1[i].ToString() == "")
                            {
                                add = false;
                            }
                            break;
                        default:                                                                        // Unit Phone/Tele Search
                            if (L6[i].ToString() == "")
                            {
                                add = false;
                            }
                            break;
                    }
                    // Rows whose status is exactly "DELETE" are never shown, whatever the search
                    // mode.
                    if ((L5[i].ToString() != "DELETE") && add)                                          // If(The row is not a DELETE status and result is NOT blank) THEN Add the row
                    {
                        // A row cloned from RowTemplate with CreateCells gets one cell per grid
                        // column, so the cell indices used here line up with the columns.
                        DataGridViewRow row = (DataGridViewRow)QueryResultsDataGrid.RowTemplate.Clone();// Create and add rows to the results Grid
                        row.CreateCells(QueryResultsDataGrid);
                        switch (search_mode)                                                            // Display Cells in Appropriate Order for Customer, Group, Account, Serial, or Unit Tele Searches
                        {
                            case 1:                                                                     // Customer Search
                                row.Cells[0].Value = (L2[i].ToString());
                                row.Cells[1].Value = (L1[i].ToString());
                                break;
                            case 2:                                                                     // Group Search
                                // A group of only spaces passes the blank check above; here it
                                // leaves Cells 0 and 1 empty, but the row is still added.
                                string temp = L4[i].ToString().Trim();

                                if (temp.Length != 0)
                                {
                                    row.Cells[0].Value = (temp);
                                    row.Cells[1].Value = (L2[i].ToString());
                                }
                                break;
                            case 3:                                                                     // Account Search
                                row.Cells[0].Value = (L3[i].ToString());
                                row.Cells[1].Value = (L2[i].ToString());
                                break;
                            case 4:                                                                     // Serial Search
                                row.Cells[0].Value = (L2[i].ToString());
                                row.Cells[1].Value = (L1[i].ToString());
                                break;
                            default:                                                                    // Unit Phone Search
                                row.Cells[0].Value = (L2[i].ToString());
                                row.Cells[1].Value = (L6[i].ToString());
                                break;
                        }
                        // Cells[3] always holds the serial in every mode, because the click, menu,
                        // create and delete code all read the serial from there; Cells[2] holds
                        // the status, which carries the "#ID" part used for loads and
                        // connect-backs.
                        row.Cells[3].Value = (L1[i].ToString());                                        // Show corresponding serial#s in the 4th ~hidden column
                        row.Cells[2].Value = (L5[i].ToString());                                        // Show ConnectionStatus in the 3rd Column
                        rows.Add(row);                                                                  // Add Row to the List to allow for AddRange()
                    }
                }
                // Adding all rows in one AddRange call makes a single grid update instead of one
                // update per result.
                QueryResultsDataGrid.Rows.AddRange(rows.ToArray());                                     // Add All Rows at Once
                // This sets Text after SetVisibility has appended to it, so the title always ends
                // up being one of these fixed strings.
                switch (search_mode)                                                                    // Set Appropriate Title and Column Headers
                {
                    case 1:                                                                             // Customer Search
                        Text = "Customer Search";
                        QueryResultsDataGrid.Columns[0].HeaderText = "Customer";
                        QueryResultsDataGrid.Columns[1].HeaderText = "Serial#";
                        QueryResultsDataGrid.Columns[2].HeaderText = "Status";
                        break;
                    case 2:                                                                             // Group Search
                        Text = "Group Search";
                        QueryResultsDataGrid.Columns[0].HeaderText = "Group";
                        QueryResultsDataGrid.Columns[1].HeaderText = "Customer";
                        QueryResultsDataGrid.Columns[2].HeaderText = "Status";
                        break;
                    case 3:                                                                             // Account Search
                        Text = "Account Search";
                        QueryResultsDataGrid.Columns[0].HeaderText = "Account#";
                        QueryResultsDataGrid.Columns[1].HeaderText = "Customer";
                        QueryResultsDataGrid.Columns[2].HeaderText = "Status";
                        break;
                    case 4:                                                                             // Serial Search
                        Text = "Serial# Search";
                        QueryResultsDataGrid.Columns[0].HeaderText = "Customer";
                        QueryResultsDataGrid.Columns[1].HeaderText = "Serial#";
                        QueryResultsDataGrid.Columns[2].HeaderText = "Status";
                        break;
                    default:                                                                            // Unit Phone Search
                        Text = "Unit Phone Search";
                        QueryResultsDataGrid.Columns[0].HeaderText = "Customer";
                        QueryResultsDataGrid.Columns[1].HeaderText = "Unit Phone#";
                        QueryResultsDataGrid.Columns[2].HeaderText = "Status";
                        break;
                }
                ResizeCon();                                                                            // Custom Resize Function
            }
            catch (Exception b)                                                                         // Catch
            {
                System.Console.WriteLine(b.Message);                                                    // Print out Exception Message for debugging
                MessageBox.Show("Sorry, that search does not appear to be formatted properly", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); // Show user that the search failed
            }
        } // Main Search function

        #endregion

        #region Events
        private void CustomerSearch_Load(object sender, EventArgs e)                                    // Form Loader Event
        {
            this.DockOff = false;                                                                       // Set Docking flag
            CustomDocking.DockControl(this, 7);                                                         // Custom Form Docker
            FormBorderStyle = FormBorderStyle.FixedSingle;                                              // Reset FormBorderStyle to FixedSingle
            BrinoFen.constants.search_serial = "";                                                  // Clear Studio Search String -> just in case

            // While Loading is set, the record-type handlers skip their Search, so checking the
            // initial record-type button below does not run a search on the wrong search mode.
            Loading = true;                                                                             // Set Loading Flag
            if (target == 1)                                                                            // If(Targeting Main) then 
            {
                mainRadioButton.Checked = true;                                                         // Set mainRadioButton to true
            }
            else if (target == 4)                                                                        // Else if(Targeting Connect-Backs) then
            {
                cbsRadioButton.Checked = true;                                                          // Set cbsRadioButton to true
            }
            else                                                                                        // Else if (Targeting Loads) then
            {
                loadsRadioButton.Checked = true;                                                        // Set loadsRadioButton to true
            }
            // Processes pending CheckedChanged messages while Loading is still true, so none of
            // them runs a search after the flag is cleared.
            Application.DoEvents();
            Loading = false;                                                                            // Unset Loading Flag

            // Checking a search-type button here fires its handler, which sets search_mode and
            // runs the first search; if SearchType is outside 0-4, no button is checked,
            // search_mode stays 4 and no search runs until text is typed.
            switch (BrinoFen.logclass.SearchType)                                                   // Last search type radio button 0 - customer, 1 - account, 2 - serial, 3 - telephone, 4 - group
            {
                case 0:
                    cutomerRadioButton.Checked = true;
                    break;
                case 1:
                    accountRadioButton.Checked = true;
                    break;
                case 2:
                    serialRadioButton.Checked = true;
                    break;
                case 3:
                    teleRadioButton.Checked = true;
                    break;
                case 4:
                    groupRadioButton.Checked = true;
                    break;
            }
            filterString.Select();                                                                      // Focus cursor to searchbox
            QueryResultsDataGrid.CurrentCell = null;                                                    // Clear Selection
        } // Load Event
        private void CellClick(object sender, DataGridViewCellEventArgs e)                              // Routine Called when User Clicks on a Row, Effectively single-selecting a row and CLEARING all others
        {
            // The row is read unless a modifier key is held while more than one row is already
            // selected, so extending a multi-selection with Shift or Ctrl leaves search_serial as
            // it was.
            if (!((ModifierKeys & Keys.Shift) == Keys.Shift || (ModifierKeys & Keys.Control) == Keys.Control) || !(QueryResultsDataGrid.SelectedRows.Count > 1))  // Unless Shift or Control is pressed while more than one row is selected
            {
                int rowIndex = e.RowIndex;                                                                  // Get RowIndex

                if (rowIndex == -1)                                                                         // If(Selection was a Header Cell) then RETURN
                {
                    return;
                }

                if (rowIndex >= 0)                                                                          // If(A valid Row was selected) THEN GetVals for the Selected Row
                {
                    // The Status cell must contain '#' followed by the schedule ID, otherwise
                    // spl[1] throws; for example serial "K100", status "Load#57" and target 3 give
                    // "K100,57,3".
                    if (target == 3 || target == 4)                                                         // If(target == 3 || target == 4) then (Send 3 Values)
                    {
                        string temp = Convert.ToString(QueryResultsDataGrid.Rows[rowIndex].Cells[3].Value); // Get Serial Number from Col3 hidden column
                        string temp2 = Convert.ToString(QueryResultsDataGrid.Rows[rowIndex].Cells[2].Value);// Get Schedule Id from Col2 vibsible column of format "Status#ID"
                        string[] spl = temp2.Split('#');                                                    // Split "Load/LOCK#(under scr symb)Sched.ID" - Load/LOC doesn't matter
                        temp = temp + "," + spl[1] + "," + target;                                          // Append split ID to search serial, result = "Serial#,ID,TARGET"
                        BrinoFen.constants.search_serial = temp;                                        // Send modified string to Static Variable that Displays Units
                        System.Console.WriteLine("Search-->" + BrinoFen.constants.search_serial);      // Output to Console for Debugging Purposes
                    }
                    else                                                                                    // Else If(Main is Target)
                    {
                        // For Main records search_serial holds the serial alone, without the ID
                        // and target that the load and connect-back forms add.
                        BrinoFen.constants.search_serial = Convert.ToString(QueryResultsDataGrid.Rows[rowIndex].Cells[3].Value);   // Extract Selected Serial Number from appropriate Column
                        System.Console.WriteLine("Search-->" + BrinoFen.constants.search_serial);      // Output to Console for Debugging Purposes
                    }
                }
            }
        } // Single Click Handler
        /// <summary>
        /// Each keystroke runs a full query; filterString is limited to 64 characters in the
        /// designer.
        /// </summary>
        private void filterString_TextChanged(object sender, EventArgs e)                               // Search Criteria Text Field Entry Event Handler
        {
            Search();                                                                                   // Call Main Search Routine
        } // TextChange Handler
        /// <summary>
        /// Creates one connect-back schedule per selected row, shows progress on a separate thread
        /// and ends with a summary box and a reload of the main grid.
        /// </summary>
        private void createConnectBackForSelectedItemsToolStripMenuItem_Click(object sender, EventArgs e)// Create Connect Back for Selected Units
        {
            if (QueryResultsDataGrid.SelectedRows.Count > 0)                                            // If there are selected Items
            {
                evMsg = "Gathering Tables...";                                                          // Message for Event Viewer
                Thread thread = new Thread(new ParameterizedThreadStart(runEV));                        // Create new Thread for Event Viewer to run on
                thread.IsBackground = true;                                                             // Set to Background Thread
                // evMsg is already non-empty when the thread starts; if it were set after Start,
                // the loop could see "" at once and close the viewer immediately.
                thread.Start(new object[] { this, 1 });                                                 // Start Thread

                Dictionary<string, int> counter = new Dictionary<string, int>();                        // Dictionary to Hold which units had Connect-Backs created for them
                try
                {

                foreach (DataGridViewRow dr in QueryResultsDataGrid.SelectedRows)                       // For each Unit Selected
                {
                    TALVONIAStudioGlobal temp = new TALVONIAStudioGlobal();                                       // Ready Temp Datastruct for the Current Unit
                    temp.Unit.SerialNo = dr.Cells[3].Value.ToString();                                  // Extract Serial Number
                    evMsg = "Creating Connect-Back for Unit: '" + temp.Unit.SerialNo + "'";             // Message for Event View
                    string strfld = "";                                                                 // Blank String for Write/Read Function
                    Database.ReadDatabase(dr.Cells[3].Value.ToString(), temp, 0, 1, false, strfld, true); // ReadDatabase to Extract General/Customer/Transaction Datastructs
                    Database.CreateConnectBackDatabase(dr.Cells[3].Value.ToString(), temp, DateTime.Now, DateTime.Now, "Not Scheduled");     // Create Schedule
                    // The unit ID is taken from Schedule.ScheduleID after
                    // CreateConnectBackDatabase, so the write below must come after that call.
                    temp.Unit.UnitID = temp.Schedule.ScheduleID;                                        // Set UnitID to newly created Schedule ID
                    temp.Unit.Ping = 0;                                                                 // Preset Units Ping Information (unnecessary)
                    // Write code 4 matches the connect-back target value; the load handler uses 3.
                    Database.WriteDatabase(dr.Cells[3].Value.ToString(), temp, temp.Unit.UnitID, 4, 0, true);   // Write Connect-Back Data For Unit to Mysql Database
                    // Dictionary.Add needs each selected serial to be distinct; two selected rows
                    // with the same serial make it throw.
                    counter.Add(dr.Cells[3].Value.ToString(), temp.Schedule.ScheduleID);                // Add Unit and corresponding schedule ID to dictionary
                }
                }
                finally
                {
                // Setting evMsg to "" is what ends runEV's loop and closes the progress viewer, so
                // it must come after the last database call.
                evMsg = "";                                                                             // Clear ID so EV thread can exit
                }

                string messages = counter.Count + " Connect-Backs were created for units:\n\n";         // Prepare notifier message for results
                foreach (KeyValuePair<string, int> kvp in counter)                                      // For each record in the dictionary
                {
                    messages += ("      Serial#: " + kvp.Key + " - Connect-Back ID: " + kvp.Value + "\n");  // Output for corresponding Unit Serial# and Sched#
                }
                MessageBox.Show(messages, "Connect-Back Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);   // Show Success Message
                main.DoSearchReload();                                                                  // Reload Search/Grid on Main
            }
            else                                                                                        // Else {No Units were selected}
            {
                MessageBox.Show("You did not select any units, no Connect-Backs can be created until you've selected at least one unit...", "No Selection Made", MessageBoxButtons.OK, MessageBoxIcon.Error);  // Show Error Message
            }
        }
        /// <summary>
        /// Runs on its own thread and owns the EventViewer it creates; the argument is { owner
        /// control, kind }, where kind 1 means connect-backs, 7 means delete, and any other value
        /// (the load handler passes 0) means loads.
        /// </summary>
        private void runEV(object items)                                                                // Delegate to be run in a DIFFERENT thread
        {
            CustomControls.EventViewer eventViewer;                                                     // Declare new EV object
            if (Convert.ToByte(((object[])items)[1]) == 1)                                              // If(target is Connect-Backs) then generate that type of EV
            {
                eventViewer = new CustomControls.EventViewer("Create Connect-Backs", "Creating Connect-Backs for selected Units, please wait...", "", (Control)((object[])items)[0], 0);    // New EV
            } else if (Convert.ToByte(((object[])items)[1]) == 7)                                       // Else if(target is Delete) then generate that type of EV
            {
                eventViewer = new CustomControls.EventViewer("Delete Record", "Deleting selected records, please wait...", "", (Control)((object[])items)[0], 0);    // New EV
            } else                                                                                      // Else {target is Loads}
            {
                eventViewer = new CustomControls.EventViewer("Create Loads", "Creating Loads for selected Units, please wait...", "", (Control)((object[])items)[0], 0);             // New EV
            }
            
            eventViewer.Show();                                                                         // Show Event Viewer
            eventViewer.Focus();                                                                        // Focus on EV to get it on top of main
            Application.DoEvents();                                                                     // Prevent UI Hanging
            // The loop pumps this thread's messages until the UI thread sets evMsg to "", so "" is
            // the only stop signal and every progress message must be non-empty.
            while (evMsg != "")                                                                         // Don't exit while evMsg has a displayable message
            {
                eventViewer.status = evMsg;                                                             // Display message in EV
                Application.DoEvents();                                                                 // Prevent UI Hanging
            }
            eventViewer.Close();                                                                        // Close EV when evMsg is empty --> Operations Done
        }
        /// <summary>
        /// Each search-type handler acts only on the button being checked, so the unchecked
        /// button's event does not run a second search.
        /// </summary>
        private void serialRadioButton_CheckedChanged(object sender, EventArgs e)							// Serial# Radio Button "Check-Change" Event Handler (toggled)
        {
            if (serialRadioButton.Checked)																// If the Serial Button is Checked
            {
                search_mode = 4;																		// Set Mode to 4 for "Serial#"
                BrinoFen.TALVONIAStudioRegistry.SetSearchType(2);                                        // Search Type = Serial

                this.RedoInitSearch();																	// Redo Initial Search when toggled
            }
        }
        private void cutomerRadioButton_CheckedChanged(object sender, EventArgs e)							// Customer Name Radio Button "Check-Change" Event Handler (toggled)
        {
            if (cutomerRadioButton.Checked)																// If the Customer Button is Checked
            {
                search_mode = 1;																		// Set Mode to 1 for "Customer Name"
                BrinoFen.TALVONIAStudioRegistry.SetSearchType(0);                                        // Search Type = Customer

                this.RedoInitSearch();																	// Redo Initial Search when toggled
            }
        }
        private void accountRadioButton_CheckedChanged(object sender, EventArgs e)							// Account # Radio Button "Check-Change" Event Handler (toggled)
        {
            if (accountRadioButton.Checked)																// If the Account #Button is Checked
            {
                search_mode = 3;																		// Set Mode to 3 for "Acount #"
                BrinoFen.TALVONIAStudioRegistry.SetSearchType(1);                                        // Search Type = Account

                this.RedoInitSearch();																	// Redo Initial Search when toggled
            }
        }
        private void groupRadioButton_CheckedChanged(object sender, EventArgs e)							// Group Radio Button "Check-Change" Event Handler (toggled)
        {
            if (groupRadioButton.Checked)																// If the Group Button is Checked
            {
                search_mode = 2;																		// Set Mode to 2 for "Group"
                BrinoFen.TALVONIAStudioRegistry.SetSearchType(4);                                        // Search Type = Group

                this.RedoInitSearch();																	// Redo Initial Search when toggled
            }
        }
        private void teleRadioButton_CheckedChanged(object sender, EventArgs e)							// Unit Phone # Radio Button "Check-Change" Event Handler (toggled)
        {
            if (teleRadioButton.Checked)																// If the Unit Phone #Button is Checked
            {
                search_mode = 5;																		// Set Mode to 5 for "Unit Phone #"
                BrinoFen.TALVONIAStudioRegistry.SetSearchType(3);                                        // Search Type = Telephone

                this.RedoInitSearch();																	// Redo Initial Search when toggled
            }
        }
        /// <summary>
        /// Clears search_serial so a unit picked under the previous mode is not kept after the
        /// switch.
        /// </summary>
        private void RedoInitSearch()																	// Safe-Guard Redo Function
        {
            constants.search_serial = "";                                                               // Clear Studio Search String

            Search();																					// Redo Search after toggle
            filterString.Select();																		// Focus cursor to searchbox
        } // Reload Function
        private void QueryResultsDataGrid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)// Mouse-Down-Up Event Handler
        {
            // Group searches get neither custom selection nor the right-click menu from here, and
            // header clicks (RowIndex -1) are ignored.
            if (search_mode != 2 && e.RowIndex != -1)                                               // If(Group Search) then Do NOT Enable Right Mouse Button
            {
                if (e.Button == MouseButtons.Right)                                                 // If(Right Mouse Button) then
                {
                    // Right-clicking a row that is already selected keeps the whole
                    // multi-selection, so menu actions apply to all of it.
                    if (!QueryResultsDataGrid.Rows[e.RowIndex].Selected)                            // If(Valid Row is not Selected) THEN
                    {
                        if (!((ModifierKeys & Keys.Control) == Keys.Control))                       // If(Control Key is Not pressed, UNSELECT ALL ROWS
                        {
                            foreach (DataGridViewRow dr in QueryResultsDataGrid.Rows)               // FOR EACH LOADED ROW
                            {
                                dr.Selected = false;                                                //  SET ALL SELECTED FLAGS FALSE TO IMPLIFY SINGLE SELECTION
                            }
                            QueryResultsDataGrid.Rows[e.RowIndex].Selected = true;                 // SELECT THE ROW THE USER OCCLICKED ON
                        }
                        else                                                                        // Else IF(Control Key is Pressed, append selection to Currently selected rows)
                        {
                            QueryResultsDataGrid.Rows[e.RowIndex].Selected = true;                 // APPEND ROW THE USER OCCLICKED ON
                        }
                    }
                    // Now Display Context Menu depending on (1) Selections
                    SetMenuItems();
                    contextMenuStrip1.Show(System.Windows.Forms.Cursor.Position);
                }
                else
                {
                    // A left click without Ctrl always reduces the selection to the clicked row;
                    // Shift alone does not extend it here.
                    if (!((ModifierKeys & Keys.Control) == Keys.Control))                               // If(Control Key is Not pressed, UNSELECT ALL ROWS
                    {
                        foreach (DataGridViewRow dr in QueryResultsDataGrid.Rows)                       // FOR EACH LOADED ROW
                        {
                            dr.Selected = false;                                                        //  SET ALL SELECTED FLAGS FALSE TO IMPLIFY SINGLE SELECTION
                        }
                        QueryResultsDataGrid.Rows[e.RowIndex].Selected = true;                          // SELECT THE ROW THE USER OCCLICKED ON
                    }
                }
            }
        }
        /// <summary>
        /// Decides the context-menu items from the current selection and trims the selection to one
        /// unit class; a serial starting with 'K', 'S' or 'M' counts as hardware, and any other
        /// serial counts as non-hardware.
        /// </summary>
        private void SetMenuItems()
        {			// Helper function that hides or unhides menu items based on selections. e.g if user selected laf controllers, unhide right mouse menu items
            int hardwareCount = 0;																// Number of Hardware Units
            int laf_Lev_stereoCount = 0;														// Number of Non-Hardware Units
            foreach (DataGridViewRow dr in QueryResultsDataGrid.Rows)							// FOR EACH LOADED ROW
            {
                if (dr.Selected)                                                                // Count each hard-wares result and each non-hardware result
                {
                    // Every selected row needs a non-empty serial in Cells[3]; a null value or an
                    // empty string throws here.
                    if (dr.Cells[3].Value.ToString()[0] == 'K' || dr.Cells[3].Value.ToString()[0] == 'S' || dr.Cells[3].Value.ToString()[0] == 'M')    // First need space for studio, second for KVP, and third for USB
                    {
                        hardwareCount++;    
                    }
                    else
                    {
                        laf_Lev_stereoCount++;
                    }
                }
            }
            // Ties go to hardware: with 2 'K' rows and 1 other row selected, the other row is
            // unselected and both create items are shown; with 1 'K' row and 2 others, the 'K' row
            // is unselected and the connect-back item is hidden. With no row selected, 0 >= 0 also
            // takes this branch.
            if (hardwareCount >= laf_Lev_stereoCount)
            {
                foreach (DataGridViewRow dr in QueryResultsDataGrid.Rows)						    // Unselect non-hardware units so we do not create a Connect Back for them
                {
                    if(dr.Selected)
                    {
                        if (dr.Cells[3].Value.ToString()[0] != 'K' && dr.Cells[3].Value.ToString()[0] != 'S' && dr.Cells[3].Value.ToString()[0] != 'M')   // Check Non-Hardware, that is "L" and "B" == Lev and Labtec and "F" = Futura and "L" = LAF unit
                        {
                            dr.Selected = false;
                        }
                    }
                }
                createConnectBackForSelectedItemsToolStripMenuItem.Visible = true;              // Show "Create Connect-Back for Selected Items" menu item
                createLoadBacksForSelectedItemsToolStripMenuItem.Visible = true;                // Show "Create Load-Backs for Selected Items" menu item
            } 
            else
            {
                // Scans every row, not only selected ones, and clears the selection on each
                // hardware row, so afterwards only non-hardware rows can stay selected.
                foreach (DataGridViewRow dr in QueryResultsDataGrid.Rows)						// Unselect hardware units so we do not create a Load for them
                {
                    if (dr.Cells[3].Value.ToString()[0] == 'K' || dr.Cells[3].Value.ToString()[0] == 'S' || dr.Cells[3].Value.ToString()[0] == 'M')   // First need space for studio, second for KVP, and third for USB
                    {
                        dr.Selected = false;
                    }
                }
                createConnectBackForSelectedItemsToolStripMenuItem.Visible = false;              // Hide "Create Connect-Back for Selected Items" menu item
                createLoadBacksForSelectedItemsToolStripMenuItem.Visible = true;                 // Show "Create Load-Backs for Selected Items" menu item
            }
        }
        /// <summary>
        /// Same flow as the connect-back handler, but it creates load schedules with write code 3.
        /// </summary>
        private void createLoadBacksForSelectedItemsToolStripMenuItem_Click(object sender, EventArgs e)// Create Loads for Selected Units
        {
            if (QueryResultsDataGrid.SelectedRows.Count > 0)                                            // If there are selected Items
            {
                evMsg = "Gathering Tables...";                                                          // Message for Event Viewer
                Thread thread = new Thread(new ParameterizedThreadStart(runEV));                        // Create new Thread for Event Viewer to run on
                thread.IsBackground = true;                                                             // Set to Background Thread
                thread.Start(new object[] { this, 0 });                                                 // Start Thread

                Dictionary<string, int> counter = new Dictionary<string, int>();                        // Dictionary to Hold which units had Loads created for them
                try
                {
                foreach (DataGridViewRow dr in QueryResultsDataGrid.SelectedRows)                       // For each Unit Selected
                {
                    TALVONIAStudioGlobal temp = new TALVONIAStudioGlobal();                                       // Ready Temp Datastruct for the Current Unit
                    temp.Unit.SerialNo = dr.Cells[3].Value.ToString();                                  // Extract Serial Number
                    evMsg = "Creating Load for Unit: '" + temp.Unit.SerialNo + "'";                     // Message for Event View
                    string strfld = "";                                                                 // Blank String for Write/Read Function
                    Database.ReadDatabase(dr.Cells[3].Value.ToString(), temp, 0, 1, false, strfld, true); // ReadDatabase to Extract General/Customer/Transaction Datastructs
                    // Loads set CreatedOn before the schedule is created; the connect-back handler
                    // does not set it.
                    temp.Schedule.CreatedOn = DateTime.Now;                                             // Set Unit Schedule Creation Time
                    Database.CreateLoadDatabase(dr.Cells[3].Value.ToString(), temp, DateTime.Now, DateTime.Now, "Not Scheduled", 1);     // Create Schedule
                    temp.Unit.UnitID = temp.Schedule.ScheduleID;                                        // Set UnitID to newly created Schedule ID
                    temp.Unit.Ping = 0;                                                                 // Preset Units Ping Information (unnecessary)
                    Database.WriteDatabase(dr.Cells[3].Value.ToString(), temp, temp.Unit.UnitID, 3, 0, true);   // Write Load Data For Unit to Mysql Database
                    counter.Add(dr.Cells[3].Value.ToString(), temp.Schedule.ScheduleID);                // Add Unit and corresponding schedule ID to dictionary
                }
                }
                finally
                {
                evMsg = "";                                                                             // Clear ID so EV thread can exit
                }

                string messages = counter.Count + " Loads were created for units:\n\n";                 // Prepare notifier message for results
                foreach (KeyValuePair<string, int> kvp in counter)                                      // For each record in the dictionary
                {
                    messages += ("      Serial#: " + kvp.Key + " - Load ID: " + kvp.Value + "\n");      // Output for corresponding Unit Serial# and Sched#
                }
                MessageBox.Show(messages, "Load Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information); // Show Success Message
                main.DoSearchReload();                                                                  // Reload Search/Grid on Main
            }
            else                                                                                        // Else {No Units were selected}
            {
                MessageBox.Show("You did not select any units, no Loads can be created until you've selected at least one unit...", "No Selection Made", MessageBoxButtons.OK, MessageBoxIcon.Error);  // Show Error Message
            }
        }
        #region Context Menu
        /// <summary>
        /// Runs each time the menu opens; it decides which items are enabled, while SetMenuItems
        /// decides which ones are visible.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e) // Opening of Right-Click Context-Menu
        {
            System.Drawing.Point p = QueryResultsDataGrid.PointToClient(System.Windows.Forms.Cursor.Position);

            int hovered_row = QueryResultsDataGrid.HitTest(p.X, p.Y).RowIndex;
            if (hovered_row > -1)                                                                       // If a valid row is selected
            {
                DataGridViewRow dgvr = QueryResultsDataGrid.Rows[hovered_row];                          // Extract Row data
                // Right-clicking a row outside the selection narrows the selection to that row, so
                // menu actions apply to the row under the cursor.
                if (!dgvr.Selected)                                                                     // Select Valid row if not selected
                {
                    QueryResultsDataGrid.ClearSelection();
                    dgvr.Selected = true;
                }

                string hardwareUnits = "KSM";                                                           // Know which serial prefixes comes from hardware units
                bool enableCbsMenuItem = false;
                bool enableLoadsMenuItem = false;
                string first_char = "";
                // Create items are evaluated only for Main records; for loads and connect-backs
                // both flags stay false, so only Delete is enabled.
                if (target == 1)
                {
                    foreach (DataGridViewRow row in QueryResultsDataGrid.SelectedRows)                  // Set ConnectBack and/or Loads depending on what is selected
                    {
                        // A selected row without a serial disables both create items for the whole
                        // selection.
                        if (row.Cells[3].Value != null)                                                 // Prevent exception from unselectable portions of the datagrid from invalid states
                        {
                            first_char = row.Cells[3].Value.ToString();
                            // Outcome for Main: all hardware enables both create items, all
                            // non-hardware enables only Loads, and a mixed selection stops at the
                            // second class with only Loads enabled.
                            if (hardwareUnits.Contains(first_char[0]))                                  // Means first char of selected subject is a hardware unit of prefix "K" "S" or "M"
                            {
                                enableCbsMenuItem = true;
                                if (enableLoadsMenuItem)                                                // Stop if Loads and ConnectBacks are enabled
                                {
                                    enableCbsMenuItem = false;
                                    break;
                                }
                            }
                            else   // Means the result is either an LAF or LEV unit
                            {
                                enableLoadsMenuItem = true;
                                if (enableCbsMenuItem)                            // Stop if Loads and ConnectBacks are enabled
                                {
                                    enableCbsMenuItem = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            enableCbsMenuItem = false;
                            enableLoadsMenuItem = false;
                            break;
                        }
                    }
                }
                // Item indices follow the designer order: 0 is the connect-back item, 1 and 3 are
                // separators, 2 is the load item and 4 is Delete; reordering the menu changes
                // these indices.
                contextMenuStrip1.Items[0].Enabled = enableCbsMenuItem;
                contextMenuStrip1.Items[2].Enabled = enableLoadsMenuItem || enableCbsMenuItem;
                contextMenuStrip1.Items[4].Enabled = true;
            }
            else
            {
                e.Cancel = true;                                                                        // Prevent Custom Menu from Showing
            }
        }
        #endregion
        /// <summary>
        /// The Main and Loads handlers run a search only when their button becomes checked and
        /// Loading is not set.
        /// </summary>
        private void mainRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!Loading && mainRadioButton.Checked)
            {
                target = 1;
                Search();
            }
        }
        /// <summary>
        /// Connect-back searches offer no telephone mode, so telephone is disabled and a checked
        /// telephone option is switched to serial first.
        /// </summary>
        private void cbsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!Loading && cbsRadioButton.Checked)
            {
                if (teleRadioButton.Checked)
                {
                    // Checking Serial runs its handler, which searches once with the previous
                    // target before target is set below; the Search call below then runs again for
                    // connect-backs.
                    serialRadioButton.Checked = true;
                }
                teleRadioButton.Enabled = false;
                target = 4;
                Search();
            }
            else
            {
                teleRadioButton.Enabled = true;
            }
        }
        private void loadsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!Loading && loadsRadioButton.Checked)
            {
                target = 3;
                Search();
            }
        }
        /// <summary>
        /// Deletes the selected records according to the current target, after a warning dialog,
        /// with progress and a summary.
        /// </summary>
        private void deleteSelectedRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (QueryResultsDataGrid.SelectedRows.Count > 0)                                            // If there are selected Items
            {
                string messsage = "";
                if (target == 1)
                {
                    messsage = "You are about to delete Main Database Record(s). Doing so will also delete all Load and Connect-Back records for the unit(s), do you wish to continue?";
                } else if (target == 4)
                {
                    messsage = "You are about to delete Connect-Back Record(s), do you wish to continue?";
                } else if (target == 3)
                {
                    messsage = "You are about to delete Load Record(s), do you wish to continue?";
                }

                EventViewer promtEV = new EventViewer("Record Delete Warning", messsage, "", this, 2, System.Drawing.SystemIcons.Warning);
                DialogResult verify = promtEV.ShowDialog();
                // Only an explicit Yes from the warning dialog deletes anything; every other
                // result returns without a change.
                if (verify == DialogResult.Yes)
                {
                    evMsg = "Gathering Tables...";                                                          // Message for Event Viewer
                    Thread thread = new Thread(new ParameterizedThreadStart(runEV));                        // Create new Thread for Event Viewer to run on
                    thread.IsBackground = true;                                                             // Set to Background Thread
                    thread.Start(new object[] { this, 7 });                                                 // Start Delete EV

                    List<object[]> results = new List<object[]>();                                          // List to Hold which records were deleted
                    // One connection is opened for the whole delete loop and closed only after the
                    // summary box is dismissed.
                    Database.Connect();
                    try
                    {
                    foreach (DataGridViewRow dr in QueryResultsDataGrid.SelectedRows)                       // For each Unit Selected
                    {
                        TALVONIAStudioGlobal temp = new TALVONIAStudioGlobal();                                       // Ready Temp Datastruct for the Current Unit
                        
                        if (target == 1)
                        {
                            string serialNo = Convert.ToString(dr.Cells[3].Value);
                            evMsg = "Deleting record for Unit: '" + serialNo + "'";
                            temp.Unit.SerialNo = serialNo;                                                  // Extract Serial Number
                            // Main records are deleted by serial with code 1; deleteAll also
                            // removes the unit's load and connect-back records, as the
                            // confirmation text above warns.
                            TALVONIAStudioDatabase.DeleteRecord(temp.Unit.SerialNo, 1, true);                        // Delete rows from all Studio Tables
                            results.Add(new object[] { serialNo, 0  });                                           // Add Unit and corresponding schedule ID to list
                        } 
                        else
                        {
                            string serialNo = Convert.ToString(dr.Cells[3].Value);                          // Get Serial Number
                            // The text after the first '#' in Status must parse as an integer, or
                            // Convert.ToInt32 throws part way through the delete loop, after
                            // earlier rows are already deleted.
                            int schedId = Convert.ToInt32(Convert.ToString(dr.Cells[2].Value).Split('#')[1]);  // Separate Schedule ID out of "Load/LOCK#(underscr sympbol)SchedID" - Load/LOC doesn't matter
                            int unitID = -1;                                                                // Declare Reference Unit ID Variable
                            // The list of the target's records (loads or connect-backs); if several
                            // entries share the schedule ID the last one wins, and if none match
                            // unitID stays -1 and is passed on as is.
                            foreach (SearchValues sv in (target == 3 ? SearchAssitant.LoadSearchItems : SearchAssitant.CBSearchItems))                       // For each Search result stored from the previous query
                            {
                                if (sv.SCHEDULEINDEX == schedId)                                            // If Sched.ID from result matches user selected, set Unit ID
                                {
                                    unitID = sv.UNITINDEX;
                                }
                            }
                            evMsg = "Deleting " + (target == 3 ? "Load" : "ConnectBack") + " record for Unit: '" + serialNo + "'";
                            temp.Unit.SerialNo = serialNo;                                                  // Extract Serial Number
                            temp.Unit.UnitID = unitID;                                                      // Set Unit ID
                            temp.Schedule.ScheduleID = schedId;                                             // Set Sched ID

                            // Connect-backs are deleted by unitID with code 4, and loads by the
                            // same unit ID with code 3; these codes match the target values.
                            if (target == 4)
                            {
                                TALVONIAStudioDatabase.DeleteRecord(unitID, 4);                                  // Delete Only Connect Back Information for row
                            }
                            else
                            {
                                TALVONIAStudioDatabase.DeleteRecord(temp.Unit.UnitID, 3);                  // Delete Only Load Information for row
                            }

                            results.Add(new object[] { serialNo, schedId });                                // Add Object Array to Respective List
                        }
                    }
                    evMsg = "";                                                                             // Clear ID so EV thread can exit

                    messsage = "Deleted Records:\n\n";                                                    // Prepare notifier message for results
                    // Main entries store 0 as the ID, and only the serial is printed for them.
                    foreach (object[] osa in results)                                                           // For each record in the list
                    {
                        if (target == 4 || target == 3)
                        {
                            messsage += ("      Serial#: " + (string)osa[0] + " - " + (target == 3 ? "Load" : "ConnectBack") + " Schedule ID: " + (int)osa[1] + "\n");
                        } 
                        else
                        {
                            messsage += "      Serial#: " + (string)osa[0] + "\n";
                        }
                    }
                    MessageBox.Show(messsage, "Deletion Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information); // Show Success Message
                    }
                    finally
                    {
                        evMsg = "";
                        Database.Disconnect();
                    }
                    main.DoSearchReload();                                                                  // Reload Search/Grid on Main
                }
            }
            else                                                                                        // Else {No Units were selected}
            {
                MessageBox.Show("You did not select any units, no  records can be created deleted untill you've selected at least one unit...", "No Selection Made", MessageBoxButtons.OK, MessageBoxIcon.Error);  // Show Error Message
            }
        }

        private void CustomerSearch_LocationChanged(object sender, EventArgs e)
        {
            // A move with the left button held is a user drag, so the form undocks and becomes
            // sizable; a move with the button released while still docked is snapped back beside
            // the main form. Moves made while CustomDocking.AppChange is set are left alone.
            if (!DockOff && !CustomDocking.AppChange && (MouseButtons == MouseButtons.Left))            // If(Form is Dragged with Left MouseButton) then Undock Form
            {
                FormBorderStyle = FormBorderStyle.Sizable;                                              // Set Form Border Style
                CustomDocking.UndockControl(this);                                                      // Custom Form Undocker
                DockOff = true;                                                                         // Set DockOff flag
            }
            else if (!DockOff && !CustomDocking.AppChange)                                              // Else If(Main is Moved with Mouse Released) then EREDOCKFORM
            {
                CustomDocking.DockControl(this, 7);                                                     // Re-Dock Form
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // A left-button release in the non-client area (title bar or border) docks the form
            // again and restores the fixed border; base.WndProc still runs afterwards, so the
            // default handling is kept.
            if (m.Msg == WM_NCLBUTTONUP)
            {
                this.DockOff = false;
                CustomDocking.DockControl(this, 7);                                                     // Re-Dock Form
                FormBorderStyle = FormBorderStyle.FixedSingle;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// After a user resize of a docked form, it is snapped back to its docked position and
        /// size.
        /// </summary>
        private void CustomerSearch_ResizeEnd(object sender, EventArgs e)
        {
            if (!DockOff && !CustomDocking.AppChange)
            {
                CustomDocking.DockControl(this, 7);                                                     // Re-Dock Form
            }
        }
        #endregion
    }
    #endregion
}
