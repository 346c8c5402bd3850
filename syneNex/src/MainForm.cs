/*
 * Main window: on load it tests the SQL connection built from the registry and, if that fails,
 * opens site settings instead of starting up; otherwise it validates the database, wires change
 * tracking, starts the GUI timer, moves to the first record and runs startup maintenance checks.
 * Each child form control reports edits through DataChanged, and the handlers here turn those into
 * the shared user_changed flag; the two play schedule channels also refresh each other's library
 * view. Channel tab captions follow the unit's serial, firmware and LoopThrough setting. The
 * BTNCon properties let other threads replace toolbar and menu items on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using iScent2Library;
using BrinoFen;
using SQLAccess;

namespace syneNex
{
	/// <summary>
	/// Main Form
	/// </summary>
	public partial class MainForm : Form, ButtonsUI
	{
		#region Class Level Declarations

		/// <summary>
		/// Instance of Direct Connect class for making the connection as needed by
		/// application.
		/// </summary>
		private NetConnect.DirectConnect DirectConnect;

        /// <summary>
        /// Created with the form; no shown method reads it, so its use lies with code outside this
        /// file.
        /// </summary>
        TALVONIAStudioGroups GlobalGroups = new TALVONIAStudioGroups();
		
		// Reset Unit Thread. 
		private Thread ResetUnitThread;
		
		// Update Firmware Thread
		private Thread UpdateFirmwareThread;
		
		// Connect To Unit Thread
		private Thread ConnectToUnitThread;
		
		// Diconnect from unit thread
		private Thread DisconnectFromUnitThread;
		
		// Upload Unit Data Thread
		private Thread UploadUnitDataThread;
		
		// Download Unit Data Thread
		private Thread DownloadUnitDataThread;
		
		/// <summary>
		/// Declared but never assigned in the shown methods; it stays null until other code sets
		/// it.
		/// </summary>
		private iScentMain iScent;
		
		/// <summary>
		/// Represents a universal search util
		/// </summary>
		private CustomerSearch search;

        /// <summary>
        /// Both lists start empty with the form and are not touched by the shown methods.
        /// </summary>
        List<string> AllUnits = new List<string>();
        List<string> AllGroupsForUnits = new List<string>();

        /// <summary>
        /// Holds the current unit. The channel handlers and SetChannelTabs read Unit.SerialNo and
        /// Unit.Firmware from it, and it is passed whole to Reset when one channel reloads the
        /// other, so it must already hold a unit before any channel DataChanged event fires.
        /// </summary>
        TALVONIAStudioGlobal Global = new TALVONIAStudioGlobal();
		
		/// <summary>
		/// SQL Access Methods using Microsoft Server Tools
		/// </summary>
		private TALVONIAStudioDatabase Database = new TALVONIAStudioDatabase();
		
		/// <summary>
		/// Reads and Updates Registry Settings on the local computer
		/// </summary>
		private TALVONIAStudioRegistry Registry = new TALVONIAStudioRegistry();
		
		/// <summary>
		/// List of Tabs
		/// </summary>
		private List<TabPage> alltabs;
		
		/// <summary>
		/// Not read or written by any shown method.
		/// </summary>
		private string labelHold;
		
		/// <summary>
		/// Cache for custom reload method
		/// </summary>
		
		private bool refresh = false;
		
		/// <summary>
		/// Cache for custom reload method
		/// </summary>
		
		private bool reload = false;
		
		/// <summary>
		/// Local Connection, Upload, Download Flags
		/// </summary>
		private bool connecting = false;
		
		/// <summary>
		/// Public so other parts of the program can read or set the view index and the change flag
		/// directly; user_changed is set to true by every DataChanged handler wired in
		/// MainForm_Load, except the channel handlers when the unit is analog.
		/// </summary>
		public int current_tab_view = 0;
		public bool user_changed = false;
		
		/// <summary>
		/// Upload and download state flags; not changed by the shown methods.
		/// </summary>
		private bool uploading = false;
		private bool downloading = false;
		
		// Progress Bar Values
		private long old_pbar_min = 0;
		/// <summary>
		/// Paired with old_pbar_min; both start at 0 and are not updated by the shown methods.
		/// </summary>
		private long old_pbar_max = 0;
		
		// Control for forced disconnect
		private bool force_disconnect = false;
		/// <summary>
		/// An int rather than a bool, so it can hold more than two states; it starts at 0.
		/// </summary>
		private int force_settings_popup = 0;
		
		/// <summary>
		/// Starts false and is not changed by the shown methods.
		/// </summary>
		private bool uploading_library = false;
		
		// Manage form change controls
		private bool clear_user_changes = false;
		
		/// <summary>
		/// Starts false; the shown methods neither set nor read it.
		/// </summary>
		private bool mJustSaved = false;
		
		// Control for showing blank form
		private bool blank_form = false;
		
		// Control for saving form data at disconnect time
		private bool save_at_disconnect = false;
		
		// Control for Button functions to update unit
		private int GroupMode = -1;
		/// <summary>
		/// GroupStream and GroupStreamRetain start false beside GroupMode, which starts at -1; none
		/// is changed by the shown methods.
		/// </summary>
		private bool GroupStream = false;
		private bool GroupStreamRetain = false;
		
		/// <summary>
		/// The original caption and icon, kept as fields so another method can put them back; they
		/// are null until assigned.
		/// </summary>
		private string thisTextORG;
		private Icon thisIconORG;
		
		/// <summary>
		/// Starts false and is not changed by the shown methods.
		/// </summary>
		private bool save_button = false;
		

		/// <summary>
		/// Declared without a value, so it is null until assigned elsewhere.
		/// </summary>
		private GenrePlay.GenrePlayForm GPF;

		/// <summary>
		/// Typed as a plain Form, so any form can be held here; null until assigned.
		/// </summary>
		private Form delBySerialCb;

		/// <summary>
		/// Genre Play Lock: Prevensts Settings from occuring on the first
		/// Unit Update after selecting a genre.
		/// </summary>
		private bool reset_unit1form = false;
        /// <summary>
        /// Starts false beside reset_unit1form; neither is changed by the shown methods.
        /// </summary>
        private bool SettingGenrePlay = false;
		#endregion

        /// <summary>
        /// Set to true by either channel handler when DataName is "Entries Issue", and it stays
        /// true because no shown method clears it; the same event still sets user_changed first.
        /// </summary>
        private bool skipUserFlase = false;

		#region Class Level Asynchronous Work Management
        /// <summary>
        /// Initialised when the form is constructed, then overwritten in MainForm_Load with the
        /// same moment used for the clock labels, so later elapsed-time checks measure from load
        /// time rather than construction.
        /// </summary>
        System.DateTime orgTime = DateTime.Now;
		/// <summary>
		/// Byte fields with non-zero and zero start values; the shown methods do not use them.
		/// </summary>
		private byte lastForm = 100;
		private byte wait = 0;
		/// <summary>
		/// Starts false and is not changed by the shown methods.
		/// </summary>
		private bool searchactive = false;
		
		/// <summary>
		/// Starts false and is not changed by the shown methods.
		/// </summary>
		private bool disconnecting = false;
		
		#endregion
		
		#region OpenFileDialog Properties
		
		
		/// <summary>
		/// Created with the form, so one dialog instance is reused for every import rather than
		/// built per call.
		/// </summary>
		OpenFileDialog mXMLImportDialog = new OpenFileDialog();
		#endregion
		
		#region For TALVONIA Factory
		
		/// <summary>
		/// Starts false and is not changed by the shown methods.
		/// </summary>
		private bool scentOpen = false;
		#endregion

        #region For Speedreader
        
        #region variables

        /// <summary>
        /// Starts false and is not changed by the shown methods.
        /// </summary>
        private bool telActive = false;
        
        #endregion
        #endregion

        /// <summary>
        /// Starts empty; the shown methods do not fill it.
        /// </summary>
        private Dictionary<string, string> UniSearchItems = new Dictionary<string, string>();
		
		#region Constructor
		
		/// <summary>
		/// CustomerForm creator... 
		/// ==>>must be present to allow window and dialogs to pop
		/// ==>>initiates Window Form Controls
		/// </summary>
		public MainForm()
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();
		}
		

		#endregion

        #region MainForm Load Event
        /// <summary>
        /// Runs once when the form loads. A failed connection test skips everything in the else
        /// branch, so without a reachable database no event wiring, timer, navigation or clock
        /// setup happens during this load.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Only the connection test below can set this to true.
            bool downloadDB = false; 
            // The using block disposes the test connection as soon as the check ends, whether Open
            // succeeds or throws.
            using (SqlConnection cnn = new SqlConnection()) 
            { 
                // The connection string comes from the registry helper; passing null is the only
                // form used here.
                cnn.ConnectionString = TALVONIAStudioRegistry.MakeConnectionString(null); 
                try 
                { 
                    // Any exception from Open, not just SQL errors, counts as a missing database.
                    cnn.Open(); 
                } 
                catch (Exception) { downloadDB = true; } 
            }

            // Launch Site Settings if database not found
            if (downloadDB)
            {
                // The settings dialog replaces normal startup when the database cannot be reached.
                ShowSettings();
            }
            else
            {
                // Runs before any form control is wired or loaded.
                Database.ValidateDB();

                // Show Advance Factory Options Based on Factory Setting
                if (Registry.Key.GetValue("Factory") != null && (int)Registry.Key.GetValue("Factory") == 1)
                    this.advancedFactoryToolStripMenuItem.Visible = true;

                // Registers this form with the docking helper before locking and navigation start.
                CustomControls.CustomDocking.MainControl = this;

                // MainLock runs before Navigate, so the lock is in place while the first record
                // loads.
                MainLock();
                // Global flags set before the first Navigate call, since that call may depend on
                // them.
                BrinoFen.logclass.GlobalOpenForm = 1;
                SQLAccess.SearchAssitant.FillSearchItems(255);

                // A Windows Forms timer ticks on the UI thread, so its handler may touch controls
                // directly; 100 ms means about ten ticks a second.
                GuiTimer.Interval = 100;
                GuiTimer.Enabled = true;

                // The DataChanged handlers below are attached after this call, so change events
                // raised before this point reach no handler here.
                Navigate("FIRST", 1, false);

                // Relations for form change tracking
                customerControl.DataChanged += new EventHandler<BrinoFen.TALVONIAControlBase.DataChangedEventArgs>(customerControl_DataChanged);
                // unit1Form also raises EnableGenrePlayChecked, wired on its own just below.
                unit1Form.DataChanged += new EventHandler<BrinoFen.TALVONIAControlBase.DataChangedEventArgs>(unit1Form_DataChanged);

                unit1Form.EnableGenrePlayChecked += new EventHandler<bool>(EnableGenrePlayChecked);
                
                unit2FormControl.DataChanged += new EventHandler<BrinoFen.TALVONIAControlBase.DataChangedEventArgs>(unit2FormControl_DataChanged);
                // unit2FormControl is the only control whose NoteIndiClick is wired, and it goes
                // to noteIndiClick.
                unit2FormControl.NoteIndiClick += new EventHandler(this.noteIndiClick);

                unit3FormControl1.DataChanged += new EventHandler<BrinoFen.TALVONIAControlBase.DataChangedEventArgs>(unit3FormControl1_DataChanged);

                // Each channel has its own handler so that a library change in one can refresh the
                // other.
                ChannelAControl.DataChanged += new EventHandler<BrinoFen.TALVONIAControlBase.DataChangedEventArgs>(ChannelAControl_DataChanged);
                ChannelBControl.DataChanged += new EventHandler<BrinoFen.TALVONIAControlBase.DataChangedEventArgs>(ChannelBControl_DataChanged);


                // lcdControl11, streamControl1 and unit4Form1 only set user_changed in their
                // handlers.
                lcdControl11.DataChanged += new EventHandler<BrinoFen.TALVONIAControlBase.DataChangedEventArgs>(lcdControl11_DataChanged);

                streamControl1.DataChanged += new EventHandler<BrinoFen.TALVONIAControlBase.DataChangedEventArgs>(streamControl1_DataChanged);

                unit4Form1.DataChanged += new EventHandler<BrinoFen.TALVONIAControlBase.DataChangedEventArgs>(unit4FormControl_DataChanged);

                //Top clock
                DateTime localDate = DateTime.Now;
                // The date keeps the fixed month/day/year pattern regardless of the machine's
                // culture.
                dateLabel.Text = localDate.Date.ToString("MM/dd/yyyy");
                // The en-US culture makes the AM/PM marker English, so 2:05 in the afternoon shows
                // as "02:05 PM".
                timeLabel.Text = localDate.ToString("hh:mm tt", new CultureInfo("en-US"));
                // Uses the same DateTime value as both labels, so the stored start time matches
                // what the clock shows.
                orgTime = localDate;

                // Sets the search type check marks from the saved SearchType before the user can
                // search.
                setSearchOption();
                unlockToolStripMenuItem.Image = Properties.Resources.unlock.ToBitmap();
                // The Tag gets the string "0", the same index as the image just taken from
                // indiImageList.
                IndicatorLabel.Image = this.indiImageList.Images[0];
                // Stored as a string, so code that reads this Tag must compare strings, not ints.
                IndicatorLabel.Image.Tag = "0";

                // The purge checks show modal message boxes, so loading pauses until the user
                // answers them.
                CheckAutoPurge();

                // Reorganises the firmware folders before anything that might start the schedule
                // view.
                CheckFirmwareFolders();
                // The click handler is called directly with a new EventArgs, the same as a user
                // pressing the iScent schedule button.
                if(BrinoFen.logclass.StartInScent) iScentSchedule_Click(this, new EventArgs());
            }
        }
        #endregion

        #region Methods for checking form changes
        /// <summary>
        /// Any change in this control marks the current record as changed by the user.
        /// </summary>
        private void unit4FormControl_DataChanged(object sender, BrinoFen.TALVONIAControlBase.DataChangedEventArgs e)
        {
            this.user_changed = true;
        }

        private void streamControl1_DataChanged(object sender, BrinoFen.TALVONIAControlBase.DataChangedEventArgs e)
        {
            this.user_changed = true;
        }

        private void lcdControl11_DataChanged(object sender, BrinoFen.TALVONIAControlBase.DataChangedEventArgs e)
        {
            this.user_changed = true;
        }

        private void ChannelBControl_DataChanged(object sender, BrinoFen.TALVONIAControlBase.DataChangedEventArgs e)
        {
            // Analog units return before anything else, so their channel edits neither set
            // user_changed nor refresh the other channel.
            if (logclass.IsUnitAnalog(this.Global.Unit.SerialNo))
                return;

            this.user_changed = true;

            // The flag is set in addition to user_changed; the event still counts as a user
            // change.
            if (e.DataName == "Entries Issue")
            {
                skipUserFlase = true;
            }

            // Refresh Other Channel to let user know this unit has one library offically
            if (e.DataName.Equals("Deleted Files") || e.DataName.Equals("Added Files To Library"))
            {
                // The playlist expansion is remembered before Reset and restored after it, so the
                // user's expanded entries survive the reload.
                ChannelAControl.RememberPlaylistExpansion();
                // The same Global object is passed, so the other channel reloads from the current
                // unit; reloading only the other channel avoids reloading the one that raised the
                // event.
                ChannelAControl.Reset(this.Global, 0); // Channel A is channel 0
                ChannelAControl.SetPlaylistExpansion();
            }
        }

        private void ChannelAControl_DataChanged(object sender, BrinoFen.TALVONIAControlBase.DataChangedEventArgs e)
        {
            // Mirror of ChannelBControl_DataChanged with the channels swapped: this one reloads
            // channel B, index 1.
            if (logclass.IsUnitAnalog(this.Global.Unit.SerialNo))
                return;

            this.user_changed = true;

            if (e.DataName == "Entries Issue")
            {
                skipUserFlase = true;
            }

            // Refresh Other Channel to let user know this unit has one library offically
            if (e.DataName.Equals("Deleted Files") || e.DataName.Equals("Added Files To Library"))
            {
                // Remember, Reset, then restore: the same order as in the channel B handler, for
                // the same reason.
                ChannelBControl.RememberPlaylistExpansion();
                ChannelBControl.Reset(this.Global, 1); // Channel B is channel 1
                ChannelBControl.SetPlaylistExpansion();
            }
        }

        private void customerControl_DataChanged(object sender, BrinoFen.TALVONIAControlBase.DataChangedEventArgs e)
        {
            // Customer edits are tracked with the same single flag as unit edits.
            this.user_changed = true;
        }

        // Set Channel TAB Names (mixer mode on iLINK units before 7.27)
        private void SetChannelTabs(bool mixerMode)
        {
            // The && stops evaluation at the first false test, so firmware is only parsed when
            // mixerMode is true and the unit is iLINK.
            if (mixerMode && logclass.IsUnitiLink(this.Global.Unit.SerialNo) && Convert.ToDecimal(this.Global.Unit.Firmware, CultureInfo.InvariantCulture) < new decimal(727, 0, 0, false, 2))
            {
                this.tabChannelA.Text = "Messages";
                this.tabChannelB.Text = "Background";
            }
            else
            {
                this.tabChannelA.Text = "Channel A";
                this.tabChannelB.Text = "Channel B";
            }
        }

        /// <summary>
        /// Besides flagging a change, this keeps the channel tab captions in step with the
        /// LoopThrough setting.
        /// </summary>
        private void unit1Form_DataChanged(object sender, BrinoFen.TALVONIAControlBase.DataChangedEventArgs e)
        {
            this.user_changed = true;

            // Set Names on Tabs
            if (e.DataName.Equals("LoopThrough"))
            {
                // Convert.ToBoolean accepts a bool or the strings "True" and "False" in any letter
                // case; other strings throw a FormatException.
                SetChannelTabs(Convert.ToBoolean(e.DataValue)); 
            }
        }

        private void unit3FormControl1_DataChanged(object sender, BrinoFen.TALVONIAControlBase.DataChangedEventArgs e)
        {
            this.user_changed = true;
        }

        private void unit2FormControl_DataChanged(object sender, BrinoFen.TALVONIAControlBase.DataChangedEventArgs e)
        {
            this.user_changed = true;
        }
        #endregion


        /// <summary>
        /// Ticks the drop-down item whose index equals logclass.SearchType and unticks the rest.
        /// Example: SearchType 2 ticks item 2 and clears items 0, 1 and 3. Any SearchType above 3
        /// ticks item 1 and leaves the other items as they are. Each drop-down item is cast to
        /// ToolStripMenuItem, so a separator or other item type in that list would make the cast
        /// throw.
        /// </summary>
        private void setSearchOption()
        {
            // Values above 3 all map to item 1.
            if (logclass.SearchType > 3)
            {
                ((ToolStripMenuItem)toolStripButton1.DropDownItems[1]).Checked = true;
            }
            else
            {
                // The loop runs over every drop-down item, so a SearchType of 0 to 3 with no
                // matching index unticks everything.
                for (byte index = 0; index < this.toolStripButton1.DropDownItems.Count; index++)
                {
                    if ((byte)index == logclass.SearchType)
                    {
                        ((ToolStripMenuItem)toolStripButton1.DropDownItems[index]).Checked = true;
                    }
                    else
                    {
                        ((ToolStripMenuItem)toolStripButton1.DropDownItems[index]).Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the migration only while the 7.31.xx folder is missing, so once it exists later
        /// loads skip it. CreateDirectory also creates the firmware and v7.xx_units_only folders if
        /// they are absent.
        /// </summary>
        private void CheckFirmwareFolders()
        {
            string path = BrinoFen.logclass.AppDIR + "\\firmware";
            // The 7.32.xx folder is only checked and created inside this branch, on the same first
            // run.
            if (!Directory.Exists(path + "\\v7.xx_units_only\\7.31.xx"))
            {
                Directory.CreateDirectory(path + "\\v7.xx_units_only\\7.31.xx");

                if (!Directory.Exists(path + "\\v7.xx_units_only\\7.32.xx"))
                    Directory.CreateDirectory(path + "\\v7.xx_units_only\\7.32.xx");

                // Only files directly in v7.xx_units_only are read; files already in the version
                // subfolders are not listed.
                foreach (string f in Directory.GetFiles(path + "\\v7.xx_units_only\\"))
                {
                    // Any file whose full path contains read_me.txt stays in place.
                    if (!f.Contains("read_me.txt"))
                    {
                        // The extension test is case-sensitive, so only files ending in lower-case
                        // .tar are moved.
                        if (Path.GetExtension(f) == ".tar")
                        {
                            // The file's firmware version is compared with 7.32, the value 732
                            // with scale 2: a 7.32 or later file goes to 7.32.xx and an older one,
                            // such as 7.31, goes to 7.31.xx.
                            if (BrinoFen.logclass.GetFirmwareVerFromPath(f) >= new decimal(732, 0, 0, false, 2))
                                File.Move(f, path + "\\v7.xx_units_only\\7.32.xx\\" + Path.GetFileName(f));
                            else
                                File.Move(f, path + "\\v7.xx_units_only\\7.31.xx\\" + Path.GetFileName(f));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Two separate checks, each guarded by its own last-archive date and each asking the user
        /// with message boxes; the error log check also needs a record count.
        /// </summary>
        private void CheckAutoPurge()
        {
            #region Activity Log
            // A check runs once the stored date is at least 30 days old: a date 29 days back shows
            // no prompt, and a date 30 days back or more does.
            DateTime laststored = TALVONIAStudioDatabase.GetLastArchiveDate();

            if (DateTime.Now >= laststored.AddDays(30))
            {
                // Check if user wants to archive activity log
                DialogResult result = MessageBox.Show("Your Activiy has not been purged in at least 30 days. After a while large amounts of Activity data can slow down TALVONIA Studio, would you like to purge it now?", "Auto Purge Activity", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Yes runs the same handler as the Purge Activity Log menu item.
                if (result == DialogResult.Yes)
                {
                    this.purgeActivityLogToolStripMenuItem_Click(this, new EventArgs());
                }
                else
                {
                    // Answering No here leaves the stored date as it is, so the same prompt
                    // appears again at the next load.
                    result = MessageBox.Show("Would you like to ignore auto ativity archive for another 30 days?", "Archive-Activity", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Yes calls SaveLastArchiveDate, the save counterpart of GetLastArchiveDate
                    // used in the 30-day test above.
                    if (result == DialogResult.Yes)
                    {
                        TALVONIAStudioDatabase.SaveLastArchiveDate();
                    }
                }
            }
            #endregion

            #region Error Logs
            // The same date variable is reused for the error log date.
            laststored = TALVONIAStudioDatabase.GetLastLogsArchiveDate();
            int count = TALVONIAStudioDatabase.CountLogs();
            // Both conditions must hold: with 99,999 logs no prompt shows however old the date is,
            // and with 100,000 logs a date under 30 days old also shows none.
            if (count >= 100000 && DateTime.Now >= laststored.AddDays(30))
            {
                // The current count is put into the message so the user sees how many logs are
                // stored.
                DialogResult result = MessageBox.Show("Your Error logs has exceeded 100,000. Current count:" + count.ToString() + ", would you like to purge it now?", "Auto Purge Error Logs", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    // Yes archives the error logs directly, with no menu handler in between.
                    TALVONIAStudioDatabase.ArchiveErrorLogs();
                }
                else
                {
                    result = MessageBox.Show("Would you like to ignore auto error log archive for another 30 days?", "Archive-Error Logs", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // Yes calls SaveLastLogsArchiveDate, the save counterpart of
                        // GetLastLogsArchiveDate read above; No leaves the date unchanged, so the
                        // prompt returns at the next load.
                        TALVONIAStudioDatabase.SaveLastLogsArchiveDate();
                    }
                }
            }
            #endregion
        }

		#region Main Menu
		
		/// <summary>
		/// Its Items collection is what the BTNConMenuStrip property reads and replaces.
		/// </summary>
		private System.Windows.Forms.MenuStrip MenuStrip;
		
		private System.Windows.Forms.ToolStripMenuItem FileMenu;
		
		private System.Windows.Forms.ToolStripMenuItem SaveMenuItem;
		
		private System.Windows.Forms.ToolStripMenuItem CancelMenuItem;
		
		private System.Windows.Forms.ToolStripSeparator FileMenuSeperator1;
		
		private System.Windows.Forms.ToolStripSeparator FileMenuSeperator2;
		
		private System.Windows.Forms.ToolStripMenuItem ExitMenuItem;
		
		private System.Windows.Forms.ToolStripMenuItem EditMenu;
		
		private System.Windows.Forms.ToolStripMenuItem NewMenuItem;
		
		private System.Windows.Forms.ToolStripMenuItem DeleteMenuItem;
		
		private System.Windows.Forms.ToolStripSeparator EditMenuSeperator1;
		
		private System.Windows.Forms.ToolStripMenuItem GroupsMenuItem;
		
		private System.Windows.Forms.ToolStripMenuItem LoadsMenuItem;
		
		private System.Windows.Forms.ToolStripMenuItem ToolsMenu;
		
		private System.Windows.Forms.ToolStripMenuItem CommunicationsMenu;
		
		private System.Windows.Forms.ToolStripMenuItem ConnectMenuItem;
		
		private System.Windows.Forms.ToolStripMenuItem DisconnectMenuItem;
		
		private System.Windows.Forms.ToolStripSeparator CommunicationsMenuSeperator1;
		
		private System.Windows.Forms.ToolStripMenuItem UploadMenuItem;
		
		private System.Windows.Forms.ToolStripMenuItem DownloadMenuItem;
		
		private System.Windows.Forms.ToolStripMenuItem HelpMenu;
		
		private System.Windows.Forms.ToolStripMenuItem AboutMenuItem;
		
		#endregion
		
		#region ToolStrip
		
		/// <summary>
		/// Its Items collection is what the BTNConToolStrip property reads and replaces.
		/// </summary>
		private System.Windows.Forms.ToolStrip toolbar;
		
		private System.Windows.Forms.ToolStripButton ConnectToolStripButton;
		
		private System.Windows.Forms.ToolStripButton DisconnectToolStripButton;
		
		private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
		
		private System.Windows.Forms.ToolStripButton UploadToolStripButton;
		
		private System.Windows.Forms.ToolStripButton DownloadToolStripButton;
		
		private System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
		
		private System.Windows.Forms.ToolStripButton SaveToolStripButton;
		
		private System.Windows.Forms.ToolStripButton CancelToolStripButton;
		
		private System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
		
		private System.Windows.Forms.ToolStripButton NewToolStripButton;
		
		private System.Windows.Forms.ToolStripButton DeleteToolStripButton;
		
		private System.Windows.Forms.ToolStripSeparator ToolStripSeparator5;
		
		private System.Windows.Forms.ToolStripButton GroupsToolStripButton;
		
		private System.Windows.Forms.ToolStripButton LoadsToolStripButton;
		
		private System.Windows.Forms.ToolStripSeparator ToolStripSeparator6;
		
		private System.Windows.Forms.ToolStripButton ReportToolStripButton;
		
		private System.Windows.Forms.ToolStripButton CustomersToolStripButton;
		
		private System.Windows.Forms.ToolStripMenuItem CustomersMenuItem;
		
		private System.Windows.Forms.OpenFileDialog OpenFileDialog;
		
		private System.Windows.Forms.ToolStripButton ConnectBacksToolStripButton;
		
		private System.Windows.Forms.ToolStripMenuItem ConnectBacksMenuItem;
		
		private System.Windows.Forms.ToolStripMenuItem SettingsMenuItem;
		
		private System.Windows.Forms.ImageList ImageList;
		
		private System.Windows.Forms.ToolStripMenuItem ReportMenuItem;
		
		private System.Windows.Forms.ToolStripButton NavigatorMoveFirstItem;
		
		private System.Windows.Forms.ToolStripButton NavigatorMovePreviousItem;
		
		private System.Windows.Forms.ToolStripSeparator NavigatorSeparator1;
		
		private System.Windows.Forms.ToolStripTextBox NavigatorPositionItem;
		
		private System.Windows.Forms.ToolStripSeparator NavigatorSeparator2;
		
		private System.Windows.Forms.ToolStripButton NavigatorMoveNextItem;
		
		private System.Windows.Forms.ToolStripButton NavigatorMoveLastItem;
		
		private System.Windows.Forms.ToolStripSeparator NavigatorSeparator3;
		
		/// <summary>
		/// Binding navigation between forms
		/// </summary>
		public System.Windows.Forms.BindingNavigator NavigationBar;
		
		#endregion
		
		/// <summary>
		/// A System.Timers.Timer raises Elapsed on a thread-pool thread unless a
		/// SynchronizingObject is set, so its handler cannot update controls directly the way
		/// GuiTimer's can.
		/// </summary>
		private System.Timers.Timer MPTimer;
		
		/// <summary>
		/// Set to a 100 ms interval and enabled only in the database-found branch of MainForm_Load.
		/// </summary>
		private System.Windows.Forms.Timer GuiTimer;
		
		private System.Windows.Forms.ToolStripMenuItem PurgeLoadDatabase;
		
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		
		private System.Windows.Forms.ToolStripMenuItem configureILinkDefaultSettingsToolStripMenuItem;
		
		#region "Form Controls"
		
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		
		private System.Windows.Forms.ToolStripButton customersearch;
		
		private System.Windows.Forms.ToolStripButton refresh_view;
		
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		
		private System.Windows.Forms.ToolStripMenuItem discoverWinLinkCommunicationAppliancesToolStripMenuItem;
		
		private System.Windows.Forms.ToolStripMenuItem DeleteCompletedConnectbacks;
		
		private System.Windows.Forms.ToolStripMenuItem DeleteAllCompletedLoads;
		#endregion
		
		private System.Windows.Forms.ContextMenuStrip schedulestrip;
		
		private System.Windows.Forms.ToolStripMenuItem defaultplay;
		
		/// <summary>
		/// Shown only when the registry value Factory exists and equals 1. The value is cast
		/// straight to int, so it must be stored as a DWORD; a value of another type would throw on
		/// the cast.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem advancedFactoryToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem databaseIntegrityCheckToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem databaseRepairToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem databaseForceRepairToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cleanRegistryOfTCAModemsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkForFragmentionOrDuplicationErrorsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem repairFragmentationOrDuplicationErrorsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkForExtendedLibraryRecordsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem repairExtendedLibraryRecordsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem codebaseImportWizardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteEntireDatabaseToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip LibraryContext;
		private System.Windows.Forms.ToolStripMenuItem DeleteFiles;
		private System.Windows.Forms.ToolStripMenuItem addFilesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem forceReloadToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolstripFirmwareUpdate;
		private System.Windows.Forms.ToolStripButton toolstripFactoryReset;
		private System.Windows.Forms.ToolStripMenuItem xMLToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem LibraryImport;
		private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem channelAImport;
		private System.Windows.Forms.ToolStripMenuItem channelBImport;
		private System.Windows.Forms.ToolStripMenuItem AllImport;
		private System.Windows.Forms.ToolStripMenuItem manulDatabaseRestoreAdvancesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem purgeActivityLogToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripMenuItem validateLibraryFilesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem quickScanOfAllCustomerRecordsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cycleTestAllTCAModemsToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton remoteTriggerMenu;
		
		// Use this for cross-thread communications
		public System.Windows.Forms.ToolStripItemCollection BTNConToolStrip
		{
			// The getter does not marshal, so the returned collection belongs to the UI thread and
			// should only be changed through the setter or on that thread.
			get { return this.toolbar.Items; }
			// Clear then AddRange runs inside Invoke when called from another thread; Invoke waits
			// until the UI thread has finished, so the caller resumes only after the toolbar holds
			// the new items.
			set { if (this.InvokeRequired) this.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { this.toolbar.Items.Clear(); this.toolbar.Items.AddRange(value); })); else { this.toolbar.Items.Clear(); this.toolbar.Items.AddRange(value); } }
		}
		
		// Use this for cross-thread communications
		public System.Windows.Forms.ToolStripItemCollection BTNConMenuStrip
		{
			// Same pattern as BTNConToolStrip, applied to the main menu's items.
			get { return this.MenuStrip.Items; }
			// Clearing before AddRange means the menu briefly holds no items, which is not seen
			// outside the UI thread because both steps run in one Invoke.
			set { if (this.InvokeRequired) this.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { this.MenuStrip.Items.Clear(); this.MenuStrip.Items.AddRange(value); })); else { this.MenuStrip.Items.Clear(); this.MenuStrip.Items.AddRange(value); } }
		}
		
		#region Status Bar
		private System.Windows.Forms.ToolStripButton iScentSchedule;
		private System.Windows.Forms.ToolStripMenuItem validateConnectBackRecordsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DeleteExpiredCB;
		private System.Windows.Forms.ToolStripMenuItem DeleteRedundantCB;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		
		private System.Windows.Forms.TabControl TabControl;
		
		private System.Windows.Forms.TabPage theCustomerTab;
		
		private GenrePlay.GenrePlayTab GenrePlayTab;
		
		private System.Windows.Forms.TabPage theILINK;
		
		/// <summary>
		/// Raises DataChanged, including the LoopThrough change that sets the channel tab captions,
		/// and EnableGenrePlayChecked, which is wired separately in MainForm_Load.
		/// </summary>
		private Unit1FormControl.Unit1FormControl unit1Form;
		
		private System.Windows.Forms.TabPage theTELINK;
		
		/// <summary>
		/// The only control whose NoteIndiClick event is wired, to noteIndiClick.
		/// </summary>
		private Unit2FormControl.Unit2FormControl unit2FormControl;
		
		private System.Windows.Forms.TabPage theLARGETELINK;
		
		private Unit3FormControl.Unit3FormControl unit3FormControl1;
		
		private System.Windows.Forms.TabPage theLCD;
		
		private LCDControl.LCDControl1 lcdControl11;
		
		private System.Windows.Forms.TabPage theGreeter;

		private Unit4FormControl.Unit4Form unit4Form1;
		
		/// <summary>
		/// Caption switches between Channel A and Messages in SetChannelTabs.
		/// </summary>
		private System.Windows.Forms.TabPage tabChannelA;
		
		/// <summary>
		/// Channel index 0; reset by the channel B handler when channel B's library changes.
		/// </summary>
		private PlayScheduleTab.PlayScheduleControl ChannelAControl;
		
		/// <summary>
		/// Caption switches between Channel B and Background in SetChannelTabs.
		/// </summary>
		private System.Windows.Forms.TabPage tabChannelB;
		
		/// <summary>
		/// Channel index 1; reset by the channel A handler when channel A's library changes.
		/// </summary>
		private PlayScheduleTab.PlayScheduleControl ChannelBControl;
		
		private System.Windows.Forms.TabPage theStream;
		
		private StreamControl.StreamControl streamControl1;
		
		private System.Windows.Forms.TabPage theActivityTab;
		
		private ActivityTab.ActivityControl activityControl;
		
		private System.Windows.Forms.TabPage theSchedule;
		
		private System.Windows.Forms.Label label1;
		
		private System.Windows.Forms.TextBox createdOnTXT;
		
		private System.Windows.Forms.TextBox createdByTXT;
		
		private System.Windows.Forms.TextBox ScheduleAttemptsText;
		
		private System.Windows.Forms.TextBox ScheduleStatusText;
		
		private System.Windows.Forms.TextBox ScheduleNumberText;
		
		private System.Windows.Forms.Label label2;
		
		private System.Windows.Forms.Button ScheduleLoad;
		
		private System.Windows.Forms.ComboBox schedule_priority;
		
		private System.Windows.Forms.Label RunPriorityLabel;
		
		private System.Windows.Forms.Label AttemptsLabel;
		private System.Windows.Forms.Button ScheduleButton;
		private System.Windows.Forms.Label StatusLabel;
		private System.Windows.Forms.Label ScheduleNumberLabel;
		private System.Windows.Forms.DateTimePicker RunDatePicker;
		private System.Windows.Forms.DateTimePicker RunTimePicker;
		private System.Windows.Forms.Label RunTimeLabel;
		private System.Windows.Forms.Label RunDateLabel;
		private System.Windows.Forms.TabPage theFactory;
		private System.Windows.Forms.GroupBox factory700;
		private System.Windows.Forms.Button send700advanced;
		private System.Windows.Forms.CheckBox factory_callonschedule_700;
		private System.Windows.Forms.CheckBox factory_nightanswer_700;
		private System.Windows.Forms.Label FactoryResponseLabel;
		private System.Windows.Forms.RichTextBox FactoryResponseTextBox;
		private System.Windows.Forms.TextBox FactorySerialNoTextBox;
		private System.Windows.Forms.TextBox FactoryCommandTextBox;
		private System.Windows.Forms.Label FactoryCommandLabel;
		private System.Windows.Forms.Label FactorySerialNoLabel;
		private System.Windows.Forms.Button FactorySerialNoButton;
		private System.Windows.Forms.Button FactoryCommandButton;
		private System.Windows.Forms.Label spLBL;
		private System.Windows.Forms.ToolStripMenuItem sPDebugToolStripMenuItem;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		private System.Windows.Forms.ToolStripDropDownButton HistoryToolStripDropDownButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
		/// <summary>
		/// Its drop-down items get their check marks from logclass.SearchType in setSearchOption.
		/// </summary>
		private System.Windows.Forms.ToolStripDropDownButton toolStripButton1;
		private System.Windows.Forms.ToolStripMenuItem customerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem accountToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem serialToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem phoneToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem groupToolStripMenuItem;
		private System.Windows.Forms.ToolStripTextBox uniSearchToolStripTextBox;
		private System.Windows.Forms.ListBox uniSearchResultListBox;
		/// <summary>
		/// Starts with image 0 from indiImageList, with the Tag "0" set in MainForm_Load.
		/// </summary>
		private System.Windows.Forms.ToolStripLabel IndicatorLabel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
		private System.Windows.Forms.ImageList indiImageList;
		private System.Windows.Forms.ToolStripLabel formLabel;
		private System.Windows.Forms.ToolStripLabel refreshTimer;
		private System.Windows.Forms.ToolStripMenuItem audioFileNormalizerToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton PlayLogButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
		private System.Windows.Forms.ToolStripMenuItem supportMenuItem;
		private System.Windows.Forms.ToolStripMenuItem vistKnowlagebaseToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
		private System.Windows.Forms.ToolStripMenuItem reportABugToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
		private System.Windows.Forms.ToolStripMenuItem suggestionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contactSupportToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.ContextMenuStrip SchExtraContextMenu;
		/// <summary>
		/// Its image is converted from the unlock icon resource with ToBitmap during load.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem unlockToolStripMenuItem;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ToolStripMenuItem resetCDToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem resetLoadToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
		private System.Windows.Forms.ToolStripButton GenrePlayToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripLabel recordsLabel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
		private System.Windows.Forms.ToolStripLabel NavigatorLabel;
		/// <summary>
		/// timeLabel and dateLabel get their first text from the load time in MainForm_Load.
		/// </summary>
		private System.Windows.Forms.ToolStripLabel timeLabel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
		private System.Windows.Forms.ToolStripLabel dateLabel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ProgressBar NavigatorProgressBar;
		/// <summary>
		/// Its DataChanged event only sets user_changed, with no other action.
		/// </summary>
		private CustomerFormControl.CustomerControl customerControl;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ToolStripMenuItem deleteConnectBacksBySerialToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearErrorLogs;
		private System.Windows.Forms.ToolStripMenuItem validateRecordsToolStripMenuItem;

		#endregion		
		private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;

		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
    }
}
