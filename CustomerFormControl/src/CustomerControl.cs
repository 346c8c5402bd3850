/*
 * Shows one customer record from a shared TALVONIAStudioGlobal in a WinForms user control, lets
 * the user edit its fields, group and notes, and reports each change through the inherited
 * OnDataChanged. A host must call Reset first. Reset stores the global and the group list, fills
 * the group combo filtered by the unit's serial number, hands the customer to ValuesReset and
 * rebuilds the notes list, while the Resetting flag mutes the change handlers. Field edits flow
 * through ValueChanged to the base class. Note edits stay in the notes list box until
 * WriteToGlobal packs them back into the global's Notes array, either when the list loses focus or
 * in PreSave, and only if NotesDirty is set. A context menu copies the record to the clipboard as
 * a string delimited by control characters, pastes such a string back, or clears the record, and
 * both paste and clear rebuild the view through Reset and raise CustomerPasted.
 */
using System;
using System.Globalization;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Security.Principal;

using BrinoFen;

namespace CustomerFormControl
{
    /// <summary>
    /// The class is not partial and does not declare CreateElement, ValueChangedInternal,
    /// ValuesReset, OnDataChanged or UIElementToName, so those come from TALVONIAControlBase.
    /// PreSave overrides a base member that the host calls before saving.
    /// </summary>
    public class CustomerControl : TALVONIAControlBase
    {
        /// <summary>
        /// The record being edited. Only Reset assigns it outside the constructor, so the handlers
        /// that read it (group list, notes write, new group, copy, paste, clear) depend on Reset
        /// having run at least once.
        /// </summary>
        TALVONIAStudioGlobal theWholeGlobal;
        /// <summary>
        /// Group list supplied by Reset. The new-group handler adds to it, and paste and clear pass
        /// it back into Reset so the combo is rebuilt from the same object.
        /// </summary>
        TALVONIAStudioGroups mGroups;
        /// <summary>
        /// Public so code outside the control can read which search button was pressed last. It is
        /// 0 until one of the three search handlers runs.
        /// </summary>
        public int search_mode = 0;
        bool TestMode = false;
        /// <summary>
        /// Set when the notes list changes and cleared by WriteToGlobal, so the notes array is
        /// copied only after an edit or when PreSave forces it.
        /// </summary>
        bool NotesDirty = false;
        /// <summary>
        /// True only for the duration of Reset. ValueChanged checks it so that the TextChanged and
        /// SelectedIndexChanged events raised while controls are refilled are not reported as user
        /// edits.
        /// </summary>
        bool Resetting = false;

        /// <summary>
        /// Public flag that ResetNotes sets when at least one note row is shown.
        /// </summary>
        public bool Notes = false;

        /// <summary>
        /// InitializeComponent creates the controls and wires their change events to ValueChanged.
        /// InitUIElements must follow it because it passes those controls to CreateElement.
        /// </summary>
        public CustomerControl()
        {
            this.InitializeComponent();
            InitUIElements();

            // Subscribed after InitializeComponent, which creates notesList.
            this.notesList.CellEdited += new EventHandler<EventArgs>(notesList_CellEdited);

            if (TestMode)
            {
                theWholeGlobal = new TALVONIAStudioGlobal();
                theWholeGlobal.Notes[0].DateTime = System.DateTime.Now;
                theWholeGlobal.Notes[0].Description = "First note that should cover multiple lines in the display so we can test wrapping and scrolling and stuff like that. First note that should cover multiple lines in the display so we can test wrapping and scrolling and stuff like that.";
                theWholeGlobal.Notes[0].Logon = "Alex Sample";
                theWholeGlobal.Notes[1].DateTime = System.DateTime.Now;
                theWholeGlobal.Notes[1].Description = "First note that should cover multiple lines in the display so we can test wrapping and scrolling and stuff like that. First note that should cover multiple lines in the display so we can test wrapping and scrolling and stuff like that.";
                theWholeGlobal.Notes[1].Logon = "Jordan Example";
                ResetNotes(theWholeGlobal);
            }
        }

        /// <summary>
        /// Registers each editable control with its label and the customer property name it stands
        /// for. Lock loops over the registered controls only, so the browse button, the note
        /// buttons and new_group are enabled or disabled separately.
        /// </summary>
        private void InitUIElements()
        {
            // Create elements for the name-value updates and tooltip help

            CreateElement(this.CustomerText, this.CustomerLabel, "Customer");
            CreateElement(this.LocationText, this.LocationLabel, "Location");
            // "GroupName" is the key Lock compares against for LockAllButGroup, and the same
            // control gets special handling in ValueChanged.
            CreateElement(this.GroupCombo, this.GroupLabel, "GroupName");
            CreateElement(this.AccountNoText, this.AccountNoLabel, "AccountNo");
            CreateElement(this.AddressText, this.AddressLabel, "Address");
            CreateElement(this.Address2Text, this.Address2Label, "Address2");
            CreateElement(this.CityText, this.CityLabel, "City");
            CreateElement(this.StateText, this.StateLabel, "State");
            CreateElement(this.ZipText, this.ZipLabel, "Zip");
            CreateElement(this.CountryText, this.CountryLabel, "Country");
            CreateElement(this.PhoneText, this.PhoneLabel, "Phone");
            CreateElement(this.FaxText, this.FaxLabel, "Fax");
            CreateElement(this.ContactTitleText, this.ContactTitleLabel, "ContactTitle");
            CreateElement(this.ContactFirstNameText, this.ContactFirstNameLabel, "ContactFirstName");
            CreateElement(this.ContactLastNameText, this.ContactLastNameLabel, "ContactLastName");
            CreateElement(this.ContactPhoneText, this.ContactPhoneLabel, "ContactPhone");
            CreateElement(this.ContactPhoneExtText, this.ContactPhoneExtLabel, "ContactPhoneExt");
            CreateElement(this.ContactEmailText, this.ContactEmailLabel, "ContactEmail");
            // The check box has no separate label, so it is passed as its own label.
            CreateElement(this.EmailNotificationCheck, this.EmailNotificationCheck, "EmailNotification");
            CreateElement(this.EmailSubjectText, this.EmailSubjectLabel, "EmailSubject");
            CreateElement(this.EmailAttachmentText, this.EmailAttachmentLabel, "EmailAttachment");
            CreateElement(this.EmailMessageText, this.EmailMessageLabel, "EmailMessage");
        }

        /// <summary>
        /// Shared handler for every TextChanged, CheckedChanged and SelectedIndexChanged event
        /// wired in InitializeComponent. Apart from the "None" group case, it hands the sender to
        /// ValueChangedInternal in the base class.
        /// </summary>
        private void ValueChanged(Object sender, EventArgs e)
        {
            // Ignored while Reset is repopulating the controls.
            if(!Resetting)
            {
                // "None" is stored as an empty GroupName, not as a group called "None".
                if ((sender == this.GroupCombo) && (GroupCombo.SelectedItem.ToString().Equals("None")))
                {
                    // The global is updated here directly because this case bypasses
                    // ValueChangedInternal.
                    theWholeGlobal.Customer.GroupName = "";
                    // Highlight on a label marks that field as changed. note_label uses the same
                    // color for note edits, and ResetNotes turns it back to ControlText.
                    GroupLabel.ForeColor = SystemColors.Highlight;

                    // Listeners receive the key "GroupName" with an empty value, which is the same
                    // empty string written to the record.
                    OnDataChanged(new TALVONIAControlBase.DataChangedEventArgs("GroupName", ""));
                }
                else
                    ValueChangedInternal(sender, e);
            }
        }

        /// <summary>
        /// Lets the user pick any file as the e-mail attachment path.
        /// </summary>
        private void EmailAttachmentBrowseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog theDialog = new OpenFileDialog();
            theDialog.Filter = "All Files (*.*)|*.*";
            // Starting from an empty name means a cancelled dialog leaves FileName empty, and the
            // current attachment text is kept.
            theDialog.FileName = null;
            theDialog.ShowDialog();
            if (theDialog.FileName.Length != 0)
            {
                // Setting Text raises TextChanged, so the new path reaches the record through
                // ValueChanged like a typed edit.
                this.EmailAttachmentText.Text = theDialog.FileName;
            }
        }

        /// <summary>
        /// Public entry point for loading a record. Paste and clear also call it after they change
        /// the global, so the view is rebuilt from the data each time.
        /// </summary>
        public void Reset(TALVONIAStudioGlobal global, TALVONIAStudioGroups groups)
        {
            Resetting = true;
            mGroups = groups;
            // Both fields are assigned before ResetGroups, which reads
            // theWholeGlobal.Unit.SerialNo. Resetting stays true across all three refills so that
            // filling the controls is not reported as edits.
            theWholeGlobal = global;

            // Refilling the combo changes its selection, and Resetting keeps those
            // SelectedIndexChanged events from clearing GroupName.
            ResetGroups(mGroups);
            // Passes the customer to the base class, which fills the registered field controls.
            ValuesReset(global.Customer);
            ResetNotes(global);
            Resetting = false;
        }

        /// <summary>
        /// Selects "None" at index 0. Resetting is false here, so if the selection actually
        /// changes, SelectedIndexChanged reaches ValueChanged and GroupName in the record becomes
        /// empty. If index 0 is already selected, no event fires and nothing is reported.
        /// </summary>
        public void ResetGroupName()
        {
            GroupCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the combo items from the group list, using the unit serial and answer settings
        /// of the current global to decide which groups to list.
        /// </summary>
        private void ResetGroups(TALVONIAStudioGroups groups)
        {
            // The first character of the serial decides which group types are listed. Units
            // starting with 8 or 7 list type "N" groups when night answer is on with AnswerMode 3,
            // and types "8"/"7" otherwise. Units starting with K, M or S list every group except
            // type "N". Other units list groups whose Type is a prefix of the serial.
            string sn = theWholeGlobal.Unit.SerialNo;
            GroupCombo.Items.Clear();
            List<string> nameList = new List<string>();  // Create a list to sort the type names

            // "None" is always added first and stays at index 0 because only nameList is sorted.
            // ResetGroupName and ValueChanged depend on this. If Groups is null, only "None" is
            // offered.
            GroupCombo.Items.Add("None");

            if (groups.Groups == null) return;
            foreach (TALVONIAStudioGroups.Group ugroup in groups.Groups)
            {
                // For example, with serial "8…", night answer on and AnswerMode 3, a group of type
                // "N" is listed and a group of type "8" is not. With AnswerMode 2, the reverse
                // holds.
                if (sn.StartsWith("8")||sn.StartsWith("7") )
                {
                    if (theWholeGlobal.Unit.NightAnswerEnabled == true && theWholeGlobal.Unit.AnswerMode == 3)
                    {
                        if (ugroup.Type.Equals("N"))
                        {
                            nameList.Add(ugroup.Name);
                        }
                    }
                    else
                    {
                        if (ugroup.Type.Equals("8") || ugroup.Type.Equals("7"))
                        {
                            nameList.Add(ugroup.Name);
                        }
                    }
                }
                else
                {


                // For a K, M or S serial, any type other than "N" is listed. For example, "K6",
                // "M7" and "X" all appear. A type "N" group falls to the prefix test below and
                // fails it, because the serial does not start with "N".
                if (((sn.StartsWith("K")) || (sn.StartsWith("M")) || (sn.StartsWith("S"))) && (ugroup.Type != "N"))
                    {
                        string ugroupmult = "";
                        if (ugroup.Type.Length >= 2) ugroupmult = ugroup.Type[1].ToString();

                        if ((BrinoFen.logclass.GlobalGroupMode == 0) && (!BrinoFen.logclass.GlobalGroupType.Contains("Stream")))
                        {

                            nameList.Add(ugroup.Name);
                        }

                        else
                        {
                           try
                            {

                                nameList.Add(ugroup.Name);
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine(ex);
                            }
                        }
                    }
                else
                    if (sn.StartsWith(ugroup.Type)) nameList.Add(ugroup.Name);
                }
            }
            // Sorted with the default string comparer. For example, groups "Zeta" and "Alpha"
            // become None, Alpha, Zeta in the combo.
            nameList.Sort();
            GroupCombo.Items.AddRange(nameList.ToArray());
        }

        /// <summary>
        /// Rebuilds the notes list from the global. The list's ReadOnly collection runs parallel to
        /// Items and records the second argument of each AddItem, which marks the header rows.
        /// </summary>
        private void ResetNotes(TALVONIAStudioGlobal Global)
        {
            // Clears the changed-notes highlight that CellEdited and remove set.
            note_label.ForeColor = System.Drawing.SystemColors.ControlText;
            this.notesList.Items.Clear();
            this.notesList.ReadOnly.Clear();
            this.notesList.ResetNotesBox();

            // Fill notes grid with new data
            for (int i = 0; i < Global.Notes.Length; i++)
            {
                // Empty or null descriptions are treated as unused slots and are not shown. Each
                // shown note adds two rows, a read-only header and an editable text row.
                if ((Global.Notes[i].Description != null) && (Global.Notes[i].Description != ""))
                {
                    // Header text is DateTime.ToString() in the current culture, a space, then the
                    // logon. WriteToGlobal splits this text back into a date and a logon, so this
                    // format and that parsing must stay in step.
                    string datetime = Global.Notes[i].DateTime.ToString() + " " + Global.Notes[i].Logon;
                    string notetext = Global.Notes[i].Description;
                    this.notesList.AddItem(datetime, true);
                    this.notesList.AddItem(notetext, false);
                }
            }

            // Notes is only ever set to true here. Reloading a record with no notes leaves its
            // earlier value.
            if (this.notesList.Items.Count > 0)
            {
                Notes = true;
            }
        }

        /// <summary>
        /// Enables and disables controls for one LockValues mode. For example,
        /// LockNoneButLockNoteSearchGroupAdd enables every registered field but disables the two
        /// note buttons, new_group and the browse button.
        /// </summary>
        public void Lock(LockValues lockval)
        {
            // Button states are set inside this loop, so they change only when at least one
            // element is registered. With LockAllButGroup, only the element registered as
            // "GroupName" stays enabled.
            foreach (Control element in UIElementToName.Keys)
            {
                // Both unlocked modes enable every registered field. They differ only in whether
                // the note buttons and new_group are available.
                if (lockval == LockValues.LockNone || lockval == LockValues.LockNoneButLockNoteSearchGroupAdd)
                {
                    element.Enabled = true;
                    if (lockval == LockValues.LockNone)
                    {
                        this.addNewNote.Enabled = true;
                        this.removeNoteBTN.Enabled = true;
                    }
                    else
                    {
                        this.addNewNote.Enabled = false;
                        this.removeNoteBTN.Enabled = false;
                    }

                    if (lockval == LockValues.LockNoneButLockNoteSearchGroupAdd)
                    {
                        this.new_group.Enabled = false;
                    }
                    else
                        this.new_group.Enabled = true;

                }
                else if (lockval == LockValues.LockAll || lockval == LockValues.LockAllButAllowSearch)
                {
                    // LockAll and LockAllButAllowSearch disable the same controls in this loop.
                    // They differ only in the browse button handling after the loop.
                    element.Enabled = false;
                    this.addNewNote.Enabled = false;
                    this.removeNoteBTN.Enabled = false;
                    this.new_group.Enabled = false;
                }
                else if (lockval == LockValues.LockAllButGroup)
                {
                    // Only the control registered under "GroupName" stays usable, so the group can
                    // still be changed while new groups cannot be created.
                    this.addNewNote.Enabled = false;
                    this.removeNoteBTN.Enabled = false;
                    if(UIElementToName[element].Equals("GroupName"))
                        element.Enabled = true;
                    else
                        element.Enabled = false; ;
                    this.new_group.Enabled = false;
                }
            }

            // LockAllButAllowSearch leaves the browse button in whatever state it already had.
            if (lockval == LockValues.LockNone)
                this.EmailAttachmentBrowseButton.Enabled = true;
            else if (lockval == LockValues.LockAll || lockval == LockValues.LockAllButGroup || lockval == LockValues.LockNoneButLockNoteSearchGroupAdd)
                EmailAttachmentBrowseButton.Enabled = false;
        }

        /// <summary>
        /// Copies the notes list back into theWholeGlobal.Notes without changing the array's
        /// length. If the list holds more pairs than Notes has slots, the pairs past Notes.Length
        /// are not written.
        /// </summary>
        private void WriteToGlobal()
        {
            // Only write to global if necessary
            if (NotesDirty == false)
                return;

            // Cleared before writing, so the repeated calls from Leave and CellEndEdit do nothing
            // until the next edit.
            NotesDirty = false;

            System.Console.WriteLine("Notes are writing to global.");

            // The list holds pairs: a header "datetime logon" at even index 2i and the note text
            // at 2i+1. Pair i goes into slot i. Because ResetNotes skips blank slots, saved notes
            // are packed into the lowest slots and renumbered 1..n. Slots past the last pair are
            // blanked.
            for (int i = 0; i < theWholeGlobal.Notes.Length; i++)
            {
                // Integer division counts whole header and text pairs. For example, 5 rows give 2
                // pairs, and slots from index 2 upward are blanked.
                if (i < (notesList.Items.Count / 2))
                {
                    string notetext = notesList.Items[i * 2 + 1].ToString();
                    if (IsValidNote(notetext))
                    {
                        // Numbers are 1-based slot positions, so slot 0 gets 1.
                        theWholeGlobal.Notes[i].Number = Convert.ToInt16(i + 1);

                        // Break up date/time and logon
                        string datetimeuser = notesList.Items[i * 2].ToString();
                        string datetext = "";
                        string logon = "";

                        // For example, a header "<date> 2:05:07 PM user" is cut just after " PM ".
                        // datetext keeps everything up to and including "PM", and logon is "user".
                        // The AM test runs after this one, so if both markers appear, the AM split
                        // is kept.
                        if (datetimeuser.Contains(" PM "))
                        {
                            int index = datetimeuser.IndexOf(" PM ");
                            index += 4;
                            datetext = datetimeuser.Substring(0, index).Trim();
                            logon = datetimeuser.Substring(index).Trim();
                        }
                        if (datetimeuser.Contains(" AM "))
                        {
                            int index = datetimeuser.IndexOf(" AM ");
                            index += 4;
                            datetext = datetimeuser.Substring(0, index).Trim();
                            logon = datetimeuser.Substring(index).Trim();
                        }

                        // For a 24-hour header such as "<date> 14:05:07 A B", the loop first tries
                        // "<date> 14:05:07 A". That fails, so it steps back one space, parses
                        // "<date> 14:05:07", and the logon becomes "A B". If no leading part
                        // parses, datetext stays empty.
                        if (datetext == "")
                        {
                            // Without AM/PM markers, take the longest leading part that reads as a date.
                            int index = datetimeuser.LastIndexOf(' ');
                            DateTime parsed;
                            while (index > 0 && !DateTime.TryParse(datetimeuser.Substring(0, index), out parsed))
                                index = datetimeuser.LastIndexOf(' ', index - 1);
                            if (index > 0)
                            {
                                datetext = datetimeuser.Substring(0, index).Trim();
                                logon = datetimeuser.Substring(index).Trim();
                            }
                        }

                        // Parses with the current culture, the same culture used by
                        // DateTime.ToString() when the header was built. An empty datetext makes
                        // Convert.ToDateTime throw FormatException.
                        theWholeGlobal.Notes[i].DateTime = Convert.ToDateTime(datetext);
                        theWholeGlobal.Notes[i].Logon = logon;
                        theWholeGlobal.Notes[i].Description = notetext;
                    }
                    else
                    {
                        // Blank out this note
                        theWholeGlobal.Notes[i].Number = Convert.ToInt16(i + 1);
                        theWholeGlobal.Notes[i].DateTime = DateTime.Now;
                        theWholeGlobal.Notes[i].Logon = null;
                        theWholeGlobal.Notes[i].Description = null;
                    }
                }
                else
                {
                    // Blank out this note
                    theWholeGlobal.Notes[i].Number = Convert.ToInt16(i + 1);
                    theWholeGlobal.Notes[i].DateTime = DateTime.Now;
                    theWholeGlobal.Notes[i].Logon = null;
                    theWholeGlobal.Notes[i].Description = null;
                }
            }
        }

        /// <summary>
        /// Also rejects empty text, so clearing a note's text removes that note on the next write.
        /// </summary>
        private bool IsValidNote(string notetext)
        {
            // This text must match the placeholder added in addNewNote_Click exactly. A note still
            // showing the placeholder is blanked in the global, not saved.
            return (notetext.Length > 0 && !notetext.Equals("Hit F2, double click, or right click to edit text."));
        }

        private void notesGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            WriteToGlobal();
            OnDataChanged(new TALVONIAControlBase.DataChangedEventArgs("Note", ""));
        }

        /// <summary>
        /// Always returns true, so this control never blocks a save.
        /// </summary>
        public override bool PreSave()
        {
            // Commits any in-progress cell edit first. Forcing NotesDirty then guarantees the
            // write happens even when no edit was flagged.
            this.notesList.StopEditing();
            NotesDirty = true;
            WriteToGlobal();
            return true;
        }

        /// <summary>
        /// Wired to notesList.Leave in InitializeComponent. Pending note edits reach the global as
        /// soon as focus moves to another control.
        /// </summary>
        private void notesList_Leave(object sender, EventArgs e)
        {
            WriteToGlobal();
        }

        /// <summary>
        /// Subscribed in the constructor. It only marks the notes dirty and highlights the label.
        /// The copy into the global waits for Leave or PreSave.
        /// </summary>
        private void notesList_CellEdited(object sender, EventArgs e)
        {
            NotesDirty = true;
            note_label.ForeColor = SystemColors.Highlight;
            OnDataChanged(new TALVONIAControlBase.DataChangedEventArgs("Note", ""));
            System.Console.WriteLine("Notes are dirty after editing.");
        }

       

        /// <summary>
        /// Wired to new_group.Click. A cancelled dialog or an empty name leaves the group list and
        /// the combo unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            PopUpTextBox theBox = new PopUpTextBox("New Group", "Enter new group name:", 32);
            theBox.StartPosition = FormStartPosition.CenterParent;
            DialogResult ret = theBox.ShowDialog();
            if (ret == DialogResult.OK)
            {
                if (theBox.textBox1.Text.Length > 0)
                {
                    string typeString = theBox.textBox1.Text;
                    // The new group's type is built from the unit. An 8- or 7-unit in night answer with
                    // AnswerMode 3 gets "N". K, M and S units get the letter plus "6" below
                    // firmware 7, otherwise "7". For example, a K unit on firmware 6.5 gets "K6",
                    // and on 7.1 gets "K7". Other units keep just their first serial character.
                    string unittype = theWholeGlobal.Unit.SerialNo[0].ToString();
                    // Each type built here passes the filter in ResetGroups for the same unit. "N"
                    // is listed for 8 and 7 units in night answer with AnswerMode 3. "8" or "7"
                    // are listed otherwise. "K6" and similar types are not "N". Any other first
                    // character is a prefix of the serial. This is why the SelectedItem assignment
                    // below finds the new name.
                    if ((unittype.StartsWith("8") || unittype.StartsWith("7")) && theWholeGlobal.Unit.NightAnswerEnabled == true && theWholeGlobal.Unit.AnswerMode == 3)
                    {
                        unittype = "N";

                    }
                     else if (unittype.StartsWith("M") || unittype.StartsWith("K") || unittype.StartsWith("S"))
                    {
                        // Firmware is parsed with the invariant culture, so "6.5" reads as 6.5
                        // regardless of the user's decimal separator.
                        if (Convert.ToDecimal(theWholeGlobal.Unit.Firmware, CultureInfo.InvariantCulture) < 7)
                            unittype += "6";
                        else
                            unittype += "7";
                    }

                   

                    mGroups.Add(typeString, unittype);
                    // The list is rebuilt so the new name exists before it is selected. Selecting it
                    // raises SelectedIndexChanged, which records the group change through ValueChanged.
                    ResetGroups(mGroups);

                    GroupCombo.SelectedItem = typeString;
                    constants.group_reload = true;
                }
            }
        }

        private void customer_search_Click(object sender, EventArgs e)
        {
            // 1 = customer, 2 = group, 3 = account number. Nothing in this class resets the value.
            search_mode = 1;
        }

        private void group_search_Click(object sender, EventArgs e)
        {
            search_mode = 2;
        }

        private void account_number_search_Click(object sender, EventArgs e)
        {
            search_mode = 3;
        }

        /// <summary>
        /// Appends a header and text pair at the end of the list. It does not set NotesDirty. The
        /// pair reaches the global only after its text is edited or PreSave forces a write, and an
        /// unedited placeholder is blanked then.
        /// </summary>
        private void addNewNote_Click(object sender, EventArgs e)
        {
            // The current Windows account name, usually in "DOMAIN\name" form, becomes the note's
            // logon.
            String IDString = System.Security.Principal.WindowsIdentity.GetCurrent().Name.ToString();
            this.notesList.AddItem(DateTime.Now.ToString() + " " + IDString, true);
            // The placeholder is recognised by IsValidNote, so an untouched new note is not saved.
            this.notesList.AddItem("Hit F2, double click, or right click to edit text.", false);
        }

        /// <summary>
        /// Removes the selected note's header and text rows together and marks the notes dirty.
        /// </summary>
        private void removeNoteBTN_Click(object sender, EventArgs e)
        {
            //deletes note
            if (notesList.SelectedIndex != -1 && notesList.SelectedIndex < (notesList.Items.Count + 1))
            {
                List<int> indexToDelete = new List<int>();
                // ReadOnly marks header rows (AddItem with true). Selecting either row of a pair
                // removes both rows. Indexes are removed highest first, so the lower index is
                // still valid when it is removed.
                if (notesList.ReadOnly[notesList.SelectedIndex])
                {
                    // For example, with pairs at rows 0–1 and 2–3, selecting row 2 gives [2, 3],
                    // which is reversed to [3, 2] so that row 2 is still valid when it is removed.
                    indexToDelete.AddRange(new int[] { notesList.SelectedIndex, notesList.SelectedIndex + 1 });
                    indexToDelete.Reverse();
                }
                else
                {
                    // A text row sits directly after its header. Selecting row 3 gives [3, 2],
                    // which is already highest first.
                    indexToDelete.AddRange(new int[] { notesList.SelectedIndex, notesList.SelectedIndex - 1 });
                }
                foreach (int index in indexToDelete)
                {
                    notesList.Items.RemoveAt(index);
                }
                NotesDirty = true;
                note_label.ForeColor = SystemColors.Highlight;
                OnDataChanged(new TALVONIAControlBase.DataChangedEventArgs("Note", ""));
                System.Console.WriteLine("Notes are dirty after editing.");
            }
        }
        /// <summary>
        /// Writes the current record and all its note slots to the clipboard under a private format
        /// name. Any exception is shown in a message box, not thrown.
        /// </summary>
        private void copyCustomerRecordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // serialize
            try
            {

                string customer = "";
                // Copy layout: the 23 customer fields, each followed by 0x07, then one notes
                // block. Because Zip also gets a trailing 0x07, the notes block lands at index 23
                // when paste splits on 0x07. The field order here must match the indexes in
                // pasteCustomerRecordToolStripMenuItem_Click exactly. Field text is assumed not to
                // contain 0x05, 0x06 or 0x07, because paste relies on position alone.
                customer += theWholeGlobal.Customer.AccountNo + (char)0x07;
                customer += theWholeGlobal.Customer.Address + (char)0x07;
                customer += theWholeGlobal.Customer.Address2 + (char)0x07;
                customer += theWholeGlobal.Customer.City + (char)0x07;
                customer += theWholeGlobal.Customer.ContactEmail + (char)0x07;
                customer += theWholeGlobal.Customer.ContactFirstName + (char)0x07;
                customer += theWholeGlobal.Customer.ContactLastName + (char)0x07;
                customer += theWholeGlobal.Customer.ContactPhone + (char)0x07;
                customer += theWholeGlobal.Customer.ContactPhoneExt + (char)0x07;
                customer += theWholeGlobal.Customer.ContactTitle + (char)0x07;
                customer += theWholeGlobal.Customer.Country + (char)0x07;
                customer += theWholeGlobal.Customer.Customer + (char)0x07;
                // CustomerID and EmailNotification are written with ToString, and paste converts
                // them back with Convert.ToInt32 and Convert.ToBoolean.
                customer += theWholeGlobal.Customer.CustomerID.ToString() + (char)0x07;
                customer += theWholeGlobal.Customer.EmailAttachment + (char)0x07;
                customer += theWholeGlobal.Customer.EmailMessage + (char)0x07;
                customer += theWholeGlobal.Customer.EmailNotification.ToString() + (char)0x07;
                customer += theWholeGlobal.Customer.EmailSubject + (char)0x07;
                customer += theWholeGlobal.Customer.Fax + (char)0x07;
                customer += theWholeGlobal.Customer.GroupName + (char)0x07;
                customer += theWholeGlobal.Customer.Location + (char)0x07;
                customer += theWholeGlobal.Customer.Phone + (char)0x07;
                customer += theWholeGlobal.Customer.State + (char)0x07;
                customer += theWholeGlobal.Customer.Zip + (char)0x07;

                string notes = "";
                // Each note is NotesID, Number, DateTime and Logon, each ended by 0x05, then
                // Description ended by 0x06. For example, two notes give
                // "id1␅1␅time␅user␅text␆id2␅2␅time␅user␅text␆". The 0x06 after the last note is
                // removed below, so the paste split yields exactly one entry per note.
                foreach (var note in theWholeGlobal.Notes)
                {
                    notes += note.NotesID.ToString() + (char)0x05;
                    notes += note.Number.ToString() + (char)0x05;
                    notes += note.DateTime.ToString() + (char)0x05;
                    notes += note.Logon + (char)0x05;
                    notes += note.Description + (char)0x06;
                }
                notes = notes.Remove(notes.Length - 1, 1);

                customer += notes;

                // Stored under the custom format "TALVONIAStudioCustomer". Only code that asks for
                // that format name, such as paste below, reads it back.
                Clipboard.SetData("TALVONIAStudioCustomer", customer);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Raised after paste and after clear, once Reset has refreshed the view. Field edits are
        /// not reported through this event.
        /// </summary>
        public event EventHandler CustomerPasted;

        /// <summary>
        /// Rebuilds the record from a clipboard string written by copy, then refreshes the view.
        /// Conversion or index errors on a malformed string are caught and shown in a message box.
        /// </summary>
        private void pasteCustomerRecordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // deserialize
            try
            {
                // GetData returns null when the clipboard holds no data in this format, and then
                // nothing changes.
                Object data = Clipboard.GetData("TALVONIAStudioCustomer");
                if (data != null)
                {
                    // Index 23 is the notes block. Indexes 0 to 22 follow the order written by
                    // copy.
                    string[] deserializeCustomer = ((string)data).Split((char)0x07);
                    theWholeGlobal.Customer.AccountNo = deserializeCustomer[0];
                    theWholeGlobal.Customer.Address = deserializeCustomer[1];
                    theWholeGlobal.Customer.Address2 = deserializeCustomer[2];
                    theWholeGlobal.Customer.City = deserializeCustomer[3];
                    theWholeGlobal.Customer.ContactEmail = deserializeCustomer[4];
                    theWholeGlobal.Customer.ContactFirstName = deserializeCustomer[5];
                    theWholeGlobal.Customer.ContactLastName = deserializeCustomer[6];
                    theWholeGlobal.Customer.ContactPhone = deserializeCustomer[7];
                    theWholeGlobal.Customer.ContactPhoneExt = deserializeCustomer[8];
                    theWholeGlobal.Customer.ContactTitle = deserializeCustomer[9];
                    theWholeGlobal.Customer.Country = deserializeCustomer[10];
                    theWholeGlobal.Customer.Customer = deserializeCustomer[11];
                    // The ID and flag come back from their ToString forms. Convert.ToBoolean
                    // accepts the "True" or "False" written by bool.ToString().
                    theWholeGlobal.Customer.CustomerID = Convert.ToInt32(deserializeCustomer[12]);
                    theWholeGlobal.Customer.EmailAttachment = deserializeCustomer[13];
                    theWholeGlobal.Customer.EmailMessage = deserializeCustomer[14];
                    theWholeGlobal.Customer.EmailNotification = Convert.ToBoolean(deserializeCustomer[15]);
                    theWholeGlobal.Customer.EmailSubject = deserializeCustomer[16];
                    theWholeGlobal.Customer.Fax = deserializeCustomer[17];
                    theWholeGlobal.Customer.GroupName = deserializeCustomer[18];
                    theWholeGlobal.Customer.Location = deserializeCustomer[19];
                    theWholeGlobal.Customer.Phone = deserializeCustomer[20];
                    theWholeGlobal.Customer.State = deserializeCustomer[21];
                    theWholeGlobal.Customer.Zip = deserializeCustomer[22];
                    List<TALVONIAStudioGlobal.TALVONIAStudioNotes> notes = new List<TALVONIAStudioGlobal.TALVONIAStudioNotes>();
                    // An empty block means no notes were copied. It must not be split, because
                    // that would produce one note with missing fields.
                    if (deserializeCustomer[23] != "")
                    {
                        string[] seperatedNotes = deserializeCustomer[23].Split((char)0x06);
                        foreach (var note in seperatedNotes)
                        {
                            // Fields come back in the order copy wrote them: NotesID, Number,
                            // DateTime, Logon, then Description.
                            string[] arrangedNote = note.Split((char)0x05);
                            TALVONIAStudioGlobal.TALVONIAStudioNotes aNote = new TALVONIAStudioGlobal.TALVONIAStudioNotes();
                            aNote.NotesID = Convert.ToInt32(arrangedNote[0]);
                            aNote.Number = Convert.ToInt16(arrangedNote[1]);
                            // Parsed with the current culture, so the copy and paste sides need
                            // the same date format.
                            aNote.DateTime = DateTime.Parse(arrangedNote[2]);
                            aNote.Logon = arrangedNote[3];
                            aNote.Description = arrangedNote[4];
                            notes.Add(aNote);
                        }
                    }
                    // Replaces the whole Notes array. Its length becomes the pasted note count,
                    // not the previous length.
                    theWholeGlobal.Notes = notes.ToArray();
                    // Reset rebuilds the UI with Resetting set, so the pasted values are not
                    // reported back as user edits. CustomerPasted tells listeners instead.
                    Reset(theWholeGlobal, mGroups);

                    if (CustomerPasted != null)
                    {
                        CustomerPasted(this, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Empties every customer field except CustomerID, so a cleared record keeps its ID. It
        /// then empties all note slots and refreshes the view through Reset.
        /// </summary>
        private void clearCustomerRecordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Fields are set to empty strings, not null, so a copy made after a clear writes
                // empty fields between the separators.
                theWholeGlobal.Customer.AccountNo = "";
                theWholeGlobal.Customer.Address = "";
                theWholeGlobal.Customer.Address2 = "";
                theWholeGlobal.Customer.City = "";
                theWholeGlobal.Customer.ContactEmail = "";
                theWholeGlobal.Customer.ContactFirstName = "";
                theWholeGlobal.Customer.ContactLastName = "";
                theWholeGlobal.Customer.ContactPhone = "";
                theWholeGlobal.Customer.ContactPhoneExt = "";
                theWholeGlobal.Customer.ContactTitle = "";
                theWholeGlobal.Customer.Country = "";
                theWholeGlobal.Customer.Customer = "";
                theWholeGlobal.Customer.EmailAttachment = "";
                theWholeGlobal.Customer.EmailMessage = "";
                theWholeGlobal.Customer.EmailNotification = false;
                theWholeGlobal.Customer.EmailSubject = "";
                theWholeGlobal.Customer.Fax = "";
                theWholeGlobal.Customer.GroupName = "";
                theWholeGlobal.Customer.Location = "";
                theWholeGlobal.Customer.Phone = "";
                theWholeGlobal.Customer.State = "";
                theWholeGlobal.Customer.Zip = "";
                // The Notes array keeps its length. Its slots are emptied and renumbered 1..n, and
                // ResetNotes then hides them because their descriptions are empty.
                for (int i = 0; i < theWholeGlobal.Notes.Length; i++)
                {
                    theWholeGlobal.Notes[i].Number = Convert.ToInt16(i + 1);
                    theWholeGlobal.Notes[i].DateTime = DateTime.Now;
                    theWholeGlobal.Notes[i].Logon = "";
                    theWholeGlobal.Notes[i].Description = "";
                }
                Reset(theWholeGlobal, mGroups);
                // Clearing reuses CustomerPasted, so listeners treat it the same as a paste.
                if (CustomerPasted != null)
                {
                    CustomerPasted(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds toolTip1 and contextMenuStrip1, because both were constructed with
            // this.components. Disposing it releases them before the base control disposes the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ContactEmailText = new System.Windows.Forms.TextBox();
            this.ContactTitleLabel = new System.Windows.Forms.Label();
            this.ContactTitleText = new System.Windows.Forms.TextBox();
            this.GroupCombo = new System.Windows.Forms.ComboBox();
            this.EmailAttachmentBrowseButton = new System.Windows.Forms.Button();
            this.AccountNoLabel = new System.Windows.Forms.Label();
            this.FaxText = new System.Windows.Forms.TextBox();
            this.EmailAttachmentLabel = new System.Windows.Forms.Label();
            this.EmailAttachmentText = new System.Windows.Forms.TextBox();
            this.EmailMessageLabel = new System.Windows.Forms.Label();
            this.EmailMessageText = new System.Windows.Forms.TextBox();
            this.EmailNotificationCheck = new System.Windows.Forms.CheckBox();
            this.EmailSubjectLabel = new System.Windows.Forms.Label();
            this.EmailSubjectText = new System.Windows.Forms.TextBox();
            this.ContactPhoneExtLabel = new System.Windows.Forms.Label();
            this.ContactPhoneExtText = new System.Windows.Forms.TextBox();
            this.GroupLabel = new System.Windows.Forms.Label();
            this.PhoneLabel = new System.Windows.Forms.Label();
            this.PhoneText = new System.Windows.Forms.TextBox();
            this.ContactPhoneLabel = new System.Windows.Forms.Label();
            this.ContactPhoneText = new System.Windows.Forms.TextBox();
            this.LocationLabel = new System.Windows.Forms.Label();
            this.LocationText = new System.Windows.Forms.TextBox();
            this.ZipLabel = new System.Windows.Forms.Label();
            this.ZipText = new System.Windows.Forms.TextBox();
            this.StateLabel = new System.Windows.Forms.Label();
            this.StateText = new System.Windows.Forms.TextBox();
            this.ContactLastNameLabel = new System.Windows.Forms.Label();
            this.ContactLastNameText = new System.Windows.Forms.TextBox();
            this.ContactEmailLabel = new System.Windows.Forms.Label();
            this.CountryLabel = new System.Windows.Forms.Label();
            this.CountryText = new System.Windows.Forms.TextBox();
            this.CityLabel = new System.Windows.Forms.Label();
            this.CityText = new System.Windows.Forms.TextBox();
            this.Address2Label = new System.Windows.Forms.Label();
            this.Address2Text = new System.Windows.Forms.TextBox();
            this.AddressLabel = new System.Windows.Forms.Label();
            this.AddressText = new System.Windows.Forms.TextBox();
            this.ContactFirstNameLabel = new System.Windows.Forms.Label();
            this.ContactFirstNameText = new System.Windows.Forms.TextBox();
            this.CustomerLabel = new System.Windows.Forms.Label();
            this.CustomerText = new System.Windows.Forms.TextBox();
            this.AccountNoText = new System.Windows.Forms.TextBox();
            this.FaxLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.note_label = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.new_group = new System.Windows.Forms.Button();
            this.addNoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.removeNoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewNote = new System.Windows.Forms.Button();
            this.removeNoteBTN = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearCustomerRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.copyCustomerRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.pasteCustomerRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notesList = new MultiLineListBox();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContactEmailText
            // 
            this.ContactEmailText.Location = new System.Drawing.Point(83, 221);
            this.ContactEmailText.Margin = new System.Windows.Forms.Padding(0);
            this.ContactEmailText.MaxLength = 1024;
            this.ContactEmailText.Multiline = true;
            this.ContactEmailText.Name = "ContactEmailText";
            this.ContactEmailText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.ContactEmailText.Size = new System.Drawing.Size(298, 63);
            this.ContactEmailText.TabIndex = 19;
            this.ContactEmailText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ContactTitleLabel
            // 
            this.ContactTitleLabel.AutoSize = true;
            this.ContactTitleLabel.Location = new System.Drawing.Point(45, 14);
            this.ContactTitleLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ContactTitleLabel.Name = "ContactTitleLabel";
            this.ContactTitleLabel.Size = new System.Drawing.Size(30, 13);
            this.ContactTitleLabel.TabIndex = 133;
            this.ContactTitleLabel.Text = "Title:";
            // 
            // ContactTitleText
            // 
            this.ContactTitleText.AccessibleDescription = "Title text";
            this.ContactTitleText.AccessibleName = "Title";
            this.ContactTitleText.Location = new System.Drawing.Point(83, 11);
            this.ContactTitleText.Margin = new System.Windows.Forms.Padding(0);
            this.ContactTitleText.MaxLength = 32;
            this.ContactTitleText.Name = "ContactTitleText";
            this.ContactTitleText.Size = new System.Drawing.Size(147, 20);
            this.ContactTitleText.TabIndex = 1;
            this.ContactTitleText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // GroupCombo
            // 
            this.GroupCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GroupCombo.FormattingEnabled = true;
            this.GroupCombo.Location = new System.Drawing.Point(503, 38);
            this.GroupCombo.Margin = new System.Windows.Forms.Padding(0);
            this.GroupCombo.MaxLength = 16;
            this.GroupCombo.Name = "GroupCombo";
            this.GroupCombo.Size = new System.Drawing.Size(115, 21);
            this.GroupCombo.TabIndex = 6;
            this.GroupCombo.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
            // 
            // EmailAttachmentBrowseButton
            // 
            this.EmailAttachmentBrowseButton.Location = new System.Drawing.Point(305, 316);
            this.EmailAttachmentBrowseButton.Margin = new System.Windows.Forms.Padding(0);
            this.EmailAttachmentBrowseButton.Name = "EmailAttachmentBrowseButton";
            this.EmailAttachmentBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.EmailAttachmentBrowseButton.TabIndex = 22;
            this.EmailAttachmentBrowseButton.Text = "Browse";
            this.EmailAttachmentBrowseButton.UseVisualStyleBackColor = true;
            this.EmailAttachmentBrowseButton.Click += new System.EventHandler(this.EmailAttachmentBrowseButton_Click);
            // 
            // AccountNoLabel
            // 
            this.AccountNoLabel.AutoSize = true;
            this.AccountNoLabel.Location = new System.Drawing.Point(453, 14);
            this.AccountNoLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AccountNoLabel.Name = "AccountNoLabel";
            this.AccountNoLabel.Size = new System.Drawing.Size(48, 13);
            this.AccountNoLabel.TabIndex = 131;
            this.AccountNoLabel.Text = "Acct. # :";
            // 
            // FaxText
            // 
            this.FaxText.Location = new System.Drawing.Point(525, 172);
            this.FaxText.Margin = new System.Windows.Forms.Padding(0);
            this.FaxText.MaxLength = 24;
            this.FaxText.Name = "FaxText";
            this.FaxText.Size = new System.Drawing.Size(119, 20);
            this.FaxText.TabIndex = 18;
            this.FaxText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // EmailAttachmentLabel
            // 
            this.EmailAttachmentLabel.AutoSize = true;
            this.EmailAttachmentLabel.Location = new System.Drawing.Point(14, 321);
            this.EmailAttachmentLabel.Margin = new System.Windows.Forms.Padding(0);
            this.EmailAttachmentLabel.Name = "EmailAttachmentLabel";
            this.EmailAttachmentLabel.Size = new System.Drawing.Size(64, 13);
            this.EmailAttachmentLabel.TabIndex = 130;
            this.EmailAttachmentLabel.Text = "Attachment:";
            // 
            // EmailAttachmentText
            // 
            this.EmailAttachmentText.Location = new System.Drawing.Point(83, 318);
            this.EmailAttachmentText.Margin = new System.Windows.Forms.Padding(0);
            this.EmailAttachmentText.MaxLength = 256;
            this.EmailAttachmentText.Name = "EmailAttachmentText";
            this.EmailAttachmentText.Size = new System.Drawing.Size(217, 20);
            this.EmailAttachmentText.TabIndex = 21;
            this.EmailAttachmentText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // EmailMessageLabel
            // 
            this.EmailMessageLabel.AutoSize = true;
            this.EmailMessageLabel.Location = new System.Drawing.Point(393, 221);
            this.EmailMessageLabel.Margin = new System.Windows.Forms.Padding(0);
            this.EmailMessageLabel.Name = "EmailMessageLabel";
            this.EmailMessageLabel.Size = new System.Drawing.Size(53, 13);
            this.EmailMessageLabel.TabIndex = 129;
            this.EmailMessageLabel.Text = "Message:";
            // 
            // EmailMessageText
            // 
            this.EmailMessageText.Location = new System.Drawing.Point(396, 238);
            this.EmailMessageText.Margin = new System.Windows.Forms.Padding(0);
            this.EmailMessageText.MaxLength = 1024;
            this.EmailMessageText.Multiline = true;
            this.EmailMessageText.Name = "EmailMessageText";
            this.EmailMessageText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.EmailMessageText.Size = new System.Drawing.Size(252, 101);
            this.EmailMessageText.TabIndex = 23;
            this.EmailMessageText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // EmailNotificationCheck
            // 
            this.EmailNotificationCheck.AutoSize = true;
            this.EmailNotificationCheck.ForeColor = System.Drawing.SystemColors.ControlText;
            this.EmailNotificationCheck.Location = new System.Drawing.Point(521, 217);
            this.EmailNotificationCheck.Margin = new System.Windows.Forms.Padding(0);
            this.EmailNotificationCheck.Name = "EmailNotificationCheck";
            this.EmailNotificationCheck.Size = new System.Drawing.Size(129, 17);
            this.EmailNotificationCheck.TabIndex = 24;
            this.EmailNotificationCheck.Text = "Use Email Notification";
            this.EmailNotificationCheck.UseVisualStyleBackColor = true;
            this.EmailNotificationCheck.CheckedChanged += new System.EventHandler(this.ValueChanged);
            // 
            // EmailSubjectLabel
            // 
            this.EmailSubjectLabel.AutoSize = true;
            this.EmailSubjectLabel.Location = new System.Drawing.Point(32, 293);
            this.EmailSubjectLabel.Margin = new System.Windows.Forms.Padding(0);
            this.EmailSubjectLabel.Name = "EmailSubjectLabel";
            this.EmailSubjectLabel.Size = new System.Drawing.Size(46, 13);
            this.EmailSubjectLabel.TabIndex = 128;
            this.EmailSubjectLabel.Text = "Subject:";
            // 
            // EmailSubjectText
            // 
            this.EmailSubjectText.Location = new System.Drawing.Point(83, 291);
            this.EmailSubjectText.Margin = new System.Windows.Forms.Padding(0);
            this.EmailSubjectText.MaxLength = 64;
            this.EmailSubjectText.Name = "EmailSubjectText";
            this.EmailSubjectText.Size = new System.Drawing.Size(297, 20);
            this.EmailSubjectText.TabIndex = 20;
            this.EmailSubjectText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ContactPhoneExtLabel
            // 
            this.ContactPhoneExtLabel.AutoSize = true;
            this.ContactPhoneExtLabel.Location = new System.Drawing.Point(282, 175);
            this.ContactPhoneExtLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ContactPhoneExtLabel.Name = "ContactPhoneExtLabel";
            this.ContactPhoneExtLabel.Size = new System.Drawing.Size(28, 13);
            this.ContactPhoneExtLabel.TabIndex = 127;
            this.ContactPhoneExtLabel.Text = "Ext.:";
            // 
            // ContactPhoneExtText
            // 
            this.ContactPhoneExtText.Location = new System.Drawing.Point(313, 172);
            this.ContactPhoneExtText.Margin = new System.Windows.Forms.Padding(0);
            this.ContactPhoneExtText.MaxLength = 8;
            this.ContactPhoneExtText.Name = "ContactPhoneExtText";
            this.ContactPhoneExtText.Size = new System.Drawing.Size(128, 20);
            this.ContactPhoneExtText.TabIndex = 17;
            this.ContactPhoneExtText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // GroupLabel
            // 
            this.GroupLabel.AutoSize = true;
            this.GroupLabel.Location = new System.Drawing.Point(462, 41);
            this.GroupLabel.Margin = new System.Windows.Forms.Padding(0);
            this.GroupLabel.Name = "GroupLabel";
            this.GroupLabel.Size = new System.Drawing.Size(39, 13);
            this.GroupLabel.TabIndex = 126;
            this.GroupLabel.Text = "Group:";
            // 
            // PhoneLabel
            // 
            this.PhoneLabel.AutoSize = true;
            this.PhoneLabel.Location = new System.Drawing.Point(235, 14);
            this.PhoneLabel.Margin = new System.Windows.Forms.Padding(0);
            this.PhoneLabel.Name = "PhoneLabel";
            this.PhoneLabel.Size = new System.Drawing.Size(41, 13);
            this.PhoneLabel.TabIndex = 125;
            this.PhoneLabel.Text = "Phone:";
            // 
            // PhoneText
            // 
            this.PhoneText.Location = new System.Drawing.Point(283, 11);
            this.PhoneText.Margin = new System.Windows.Forms.Padding(0);
            this.PhoneText.MaxLength = 24;
            this.PhoneText.Name = "PhoneText";
            this.PhoneText.Size = new System.Drawing.Size(158, 20);
            this.PhoneText.TabIndex = 2;
            this.PhoneText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ContactPhoneLabel
            // 
            this.ContactPhoneLabel.AutoSize = true;
            this.ContactPhoneLabel.Location = new System.Drawing.Point(18, 174);
            this.ContactPhoneLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ContactPhoneLabel.Name = "ContactPhoneLabel";
            this.ContactPhoneLabel.Size = new System.Drawing.Size(59, 13);
            this.ContactPhoneLabel.TabIndex = 124;
            this.ContactPhoneLabel.Text = "Alt. Phone:";
            // 
            // ContactPhoneText
            // 
            this.ContactPhoneText.Location = new System.Drawing.Point(83, 172);
            this.ContactPhoneText.Margin = new System.Windows.Forms.Padding(0);
            this.ContactPhoneText.MaxLength = 24;
            this.ContactPhoneText.Name = "ContactPhoneText";
            this.ContactPhoneText.Size = new System.Drawing.Size(193, 20);
            this.ContactPhoneText.TabIndex = 16;
            this.ContactPhoneText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // LocationLabel
            // 
            this.LocationLabel.AutoSize = true;
            this.LocationLabel.Location = new System.Drawing.Point(470, 121);
            this.LocationLabel.Margin = new System.Windows.Forms.Padding(0);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(51, 13);
            this.LocationLabel.TabIndex = 123;
            this.LocationLabel.Text = "Location:";
            // 
            // LocationText
            // 
            this.LocationText.Location = new System.Drawing.Point(525, 118);
            this.LocationText.Margin = new System.Windows.Forms.Padding(0);
            this.LocationText.MaxLength = 32;
            this.LocationText.Name = "LocationText";
            this.LocationText.Size = new System.Drawing.Size(120, 20);
            this.LocationText.TabIndex = 11;
            this.LocationText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ZipLabel
            // 
            this.ZipLabel.AutoSize = true;
            this.ZipLabel.Location = new System.Drawing.Point(359, 148);
            this.ZipLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ZipLabel.Name = "ZipLabel";
            this.ZipLabel.Size = new System.Drawing.Size(25, 13);
            this.ZipLabel.TabIndex = 122;
            this.ZipLabel.Text = "Zip:";
            // 
            // ZipText
            // 
            this.ZipText.Location = new System.Drawing.Point(387, 145);
            this.ZipText.Margin = new System.Windows.Forms.Padding(0);
            this.ZipText.MaxLength = 5;
            this.ZipText.Name = "ZipText";
            this.ZipText.Size = new System.Drawing.Size(54, 20);
            this.ZipText.TabIndex = 14;
            this.ZipText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // StateLabel
            // 
            this.StateLabel.AutoSize = true;
            this.StateLabel.Location = new System.Drawing.Point(276, 148);
            this.StateLabel.Margin = new System.Windows.Forms.Padding(0);
            this.StateLabel.Name = "StateLabel";
            this.StateLabel.Size = new System.Drawing.Size(35, 13);
            this.StateLabel.TabIndex = 121;
            this.StateLabel.Text = "State:";
            // 
            // StateText
            // 
            this.StateText.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.StateText.Location = new System.Drawing.Point(313, 145);
            this.StateText.Margin = new System.Windows.Forms.Padding(0);
            this.StateText.MaxLength = 3;
            this.StateText.Name = "StateText";
            this.StateText.Size = new System.Drawing.Size(44, 20);
            this.StateText.TabIndex = 13;
            this.StateText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ContactLastNameLabel
            // 
            this.ContactLastNameLabel.AutoSize = true;
            this.ContactLastNameLabel.Location = new System.Drawing.Point(246, 41);
            this.ContactLastNameLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ContactLastNameLabel.Name = "ContactLastNameLabel";
            this.ContactLastNameLabel.Size = new System.Drawing.Size(30, 13);
            this.ContactLastNameLabel.TabIndex = 120;
            this.ContactLastNameLabel.Text = "Last:";
            // 
            // ContactLastNameText
            // 
            this.ContactLastNameText.Location = new System.Drawing.Point(283, 38);
            this.ContactLastNameText.Margin = new System.Windows.Forms.Padding(0);
            this.ContactLastNameText.MaxLength = 32;
            this.ContactLastNameText.Name = "ContactLastNameText";
            this.ContactLastNameText.Size = new System.Drawing.Size(158, 20);
            this.ContactLastNameText.TabIndex = 5;
            this.ContactLastNameText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ContactEmailLabel
            // 
            this.ContactEmailLabel.AutoSize = true;
            this.ContactEmailLabel.Location = new System.Drawing.Point(41, 224);
            this.ContactEmailLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ContactEmailLabel.Name = "ContactEmailLabel";
            this.ContactEmailLabel.Size = new System.Drawing.Size(35, 13);
            this.ContactEmailLabel.TabIndex = 119;
            this.ContactEmailLabel.Text = "Email:";
            // 
            // CountryLabel
            // 
            this.CountryLabel.AutoSize = true;
            this.CountryLabel.Location = new System.Drawing.Point(473, 148);
            this.CountryLabel.Margin = new System.Windows.Forms.Padding(0);
            this.CountryLabel.Name = "CountryLabel";
            this.CountryLabel.Size = new System.Drawing.Size(46, 13);
            this.CountryLabel.TabIndex = 118;
            this.CountryLabel.Text = "Country:";
            // 
            // CountryText
            // 
            this.CountryText.Location = new System.Drawing.Point(525, 145);
            this.CountryText.Margin = new System.Windows.Forms.Padding(0);
            this.CountryText.MaxLength = 32;
            this.CountryText.Name = "CountryText";
            this.CountryText.Size = new System.Drawing.Size(119, 20);
            this.CountryText.TabIndex = 15;
            this.CountryText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // CityLabel
            // 
            this.CityLabel.AutoSize = true;
            this.CityLabel.Location = new System.Drawing.Point(50, 148);
            this.CityLabel.Margin = new System.Windows.Forms.Padding(0);
            this.CityLabel.Name = "CityLabel";
            this.CityLabel.Size = new System.Drawing.Size(27, 13);
            this.CityLabel.TabIndex = 117;
            this.CityLabel.Text = "City:";
            // 
            // CityText
            // 
            this.CityText.Location = new System.Drawing.Point(83, 145);
            this.CityText.Margin = new System.Windows.Forms.Padding(0);
            this.CityText.MaxLength = 32;
            this.CityText.Name = "CityText";
            this.CityText.Size = new System.Drawing.Size(193, 20);
            this.CityText.TabIndex = 12;
            this.CityText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // Address2Label
            // 
            this.Address2Label.AutoSize = true;
            this.Address2Label.Location = new System.Drawing.Point(20, 121);
            this.Address2Label.Margin = new System.Windows.Forms.Padding(0);
            this.Address2Label.Name = "Address2Label";
            this.Address2Label.Size = new System.Drawing.Size(57, 13);
            this.Address2Label.TabIndex = 116;
            this.Address2Label.Text = "Address 2:";
            // 
            // Address2Text
            // 
            this.Address2Text.Location = new System.Drawing.Point(83, 118);
            this.Address2Text.Margin = new System.Windows.Forms.Padding(0);
            this.Address2Text.MaxLength = 32;
            this.Address2Text.Name = "Address2Text";
            this.Address2Text.Size = new System.Drawing.Size(358, 20);
            this.Address2Text.TabIndex = 10;
            this.Address2Text.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // AddressLabel
            // 
            this.AddressLabel.AutoSize = true;
            this.AddressLabel.Location = new System.Drawing.Point(29, 94);
            this.AddressLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AddressLabel.Name = "AddressLabel";
            this.AddressLabel.Size = new System.Drawing.Size(48, 13);
            this.AddressLabel.TabIndex = 115;
            this.AddressLabel.Text = "Address:";
            // 
            // AddressText
            // 
            this.AddressText.Location = new System.Drawing.Point(83, 91);
            this.AddressText.Margin = new System.Windows.Forms.Padding(0);
            this.AddressText.MaxLength = 64;
            this.AddressText.Name = "AddressText";
            this.AddressText.Size = new System.Drawing.Size(358, 20);
            this.AddressText.TabIndex = 9;
            this.AddressText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // ContactFirstNameLabel
            // 
            this.ContactFirstNameLabel.AutoSize = true;
            this.ContactFirstNameLabel.Location = new System.Drawing.Point(7, 41);
            this.ContactFirstNameLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ContactFirstNameLabel.Name = "ContactFirstNameLabel";
            this.ContactFirstNameLabel.Size = new System.Drawing.Size(69, 13);
            this.ContactFirstNameLabel.TabIndex = 114;
            this.ContactFirstNameLabel.Text = "Contact First:";
            // 
            // ContactFirstNameText
            // 
            this.ContactFirstNameText.AccessibleDescription = "contact first name text";
            this.ContactFirstNameText.AccessibleName = "Contact first name";
            this.ContactFirstNameText.Location = new System.Drawing.Point(83, 38);
            this.ContactFirstNameText.Margin = new System.Windows.Forms.Padding(0);
            this.ContactFirstNameText.MaxLength = 32;
            this.ContactFirstNameText.Name = "ContactFirstNameText";
            this.ContactFirstNameText.Size = new System.Drawing.Size(147, 20);
            this.ContactFirstNameText.TabIndex = 4;
            this.ContactFirstNameText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // CustomerLabel
            // 
            this.CustomerLabel.AutoSize = true;
            this.CustomerLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CustomerLabel.Location = new System.Drawing.Point(22, 68);
            this.CustomerLabel.Margin = new System.Windows.Forms.Padding(0);
            this.CustomerLabel.Name = "CustomerLabel";
            this.CustomerLabel.Size = new System.Drawing.Size(54, 13);
            this.CustomerLabel.TabIndex = 113;
            this.CustomerLabel.Text = "Customer:";
            // 
            // CustomerText
            // 
            this.CustomerText.BackColor = System.Drawing.SystemColors.Window;
            this.CustomerText.Location = new System.Drawing.Point(83, 65);
            this.CustomerText.Margin = new System.Windows.Forms.Padding(0);
            this.CustomerText.MaxLength = 64;
            this.CustomerText.Name = "CustomerText";
            this.CustomerText.Size = new System.Drawing.Size(358, 20);
            this.CustomerText.TabIndex = 7;
            this.CustomerText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // AccountNoText
            // 
            this.AccountNoText.Location = new System.Drawing.Point(503, 11);
            this.AccountNoText.Margin = new System.Windows.Forms.Padding(0);
            this.AccountNoText.MaxLength = 64;
            this.AccountNoText.Name = "AccountNoText";
            this.AccountNoText.Size = new System.Drawing.Size(115, 20);
            this.AccountNoText.TabIndex = 3;
            this.AccountNoText.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // FaxLabel
            // 
            this.FaxLabel.AutoSize = true;
            this.FaxLabel.Location = new System.Drawing.Point(494, 174);
            this.FaxLabel.Margin = new System.Windows.Forms.Padding(0);
            this.FaxLabel.Name = "FaxLabel";
            this.FaxLabel.Size = new System.Drawing.Size(27, 13);
            this.FaxLabel.TabIndex = 125;
            this.FaxLabel.Text = "Fax:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.label1.Location = new System.Drawing.Point(23, 194);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(625, 13);
            this.label1.TabIndex = 135;
            this.label1.Text = "_______________________________________________________________________________________________________";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.label2.Location = new System.Drawing.Point(23, 342);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(625, 13);
            this.label2.TabIndex = 136;
            this.label2.Text = "_______________________________________________________________________________________________________";
            // 
            // note_label
            // 
            this.note_label.AutoSize = true;
            this.note_label.Location = new System.Drawing.Point(39, 366);
            this.note_label.Name = "note_label";
            this.note_label.Size = new System.Drawing.Size(38, 13);
            this.note_label.TabIndex = 141;
            this.note_label.Text = "Notes:";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Date/Time";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 180;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "User";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 150;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Note";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 500;
            // 
            // new_group
            // 
            this.new_group.Image = global::CustomerFormControl.Properties.Resources.new_group;
            this.new_group.Location = new System.Drawing.Point(620, 36);
            this.new_group.Margin = new System.Windows.Forms.Padding(2);
            this.new_group.Name = "new_group";
            this.new_group.Size = new System.Drawing.Size(24, 24);
            this.new_group.TabIndex = 142;
            this.new_group.Text = "*";
            this.toolTip1.SetToolTip(this.new_group, "Create a new group");
            this.new_group.UseVisualStyleBackColor = true;
            this.new_group.Click += new System.EventHandler(this.button1_Click);
            // 
            // addNoteToolStripMenuItem
            // 
            this.addNoteToolStripMenuItem.Name = "addNoteToolStripMenuItem";
            this.addNoteToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 6);
            // 
            // removeNoteToolStripMenuItem
            // 
            this.removeNoteToolStripMenuItem.Name = "removeNoteToolStripMenuItem";
            this.removeNoteToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // addNewNote
            // 
            this.addNewNote.Image = global::CustomerFormControl.Properties.Resources.doc_new_2_ns_16x16;
            this.addNewNote.Location = new System.Drawing.Point(44, 392);
            this.addNewNote.Margin = new System.Windows.Forms.Padding(2);
            this.addNewNote.Name = "addNewNote";
            this.addNewNote.Size = new System.Drawing.Size(24, 26);
            this.addNewNote.TabIndex = 26;
            this.addNewNote.UseVisualStyleBackColor = true;
            this.addNewNote.Click += new System.EventHandler(this.addNewNote_Click);
            // 
            // removeNoteBTN
            // 
            this.removeNoteBTN.Image = global::CustomerFormControl.Properties.Resources.deleteNote;
            this.removeNoteBTN.Location = new System.Drawing.Point(44, 421);
            this.removeNoteBTN.Name = "removeNoteBTN";
            this.removeNoteBTN.Size = new System.Drawing.Size(24, 26);
            this.removeNoteBTN.TabIndex = 144;
            this.removeNoteBTN.UseVisualStyleBackColor = true;
            this.removeNoteBTN.Click += new System.EventHandler(this.removeNoteBTN_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearCustomerRecordToolStripMenuItem,
            this.toolStripSeparator3,
            this.copyCustomerRecordToolStripMenuItem,
            this.toolStripSeparator2,
            this.pasteCustomerRecordToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(103, 82);
            // 
            // clearCustomerRecordToolStripMenuItem
            // 
            this.clearCustomerRecordToolStripMenuItem.Name = "clearCustomerRecordToolStripMenuItem";
            this.clearCustomerRecordToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.clearCustomerRecordToolStripMenuItem.Text = "Clear";
            this.clearCustomerRecordToolStripMenuItem.Click += new System.EventHandler(this.clearCustomerRecordToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(99, 6);
            // 
            // copyCustomerRecordToolStripMenuItem
            // 
            this.copyCustomerRecordToolStripMenuItem.Name = "copyCustomerRecordToolStripMenuItem";
            this.copyCustomerRecordToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.copyCustomerRecordToolStripMenuItem.Text = "Copy";
            this.copyCustomerRecordToolStripMenuItem.Click += new System.EventHandler(this.copyCustomerRecordToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(99, 6);
            // 
            // pasteCustomerRecordToolStripMenuItem
            // 
            this.pasteCustomerRecordToolStripMenuItem.Name = "pasteCustomerRecordToolStripMenuItem";
            this.pasteCustomerRecordToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.pasteCustomerRecordToolStripMenuItem.Text = "Paste";
            this.pasteCustomerRecordToolStripMenuItem.Click += new System.EventHandler(this.pasteCustomerRecordToolStripMenuItem_Click);
            // 
            // notesList
            // 
            this.notesList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.notesList.FormattingEnabled = true;
            this.notesList.Location = new System.Drawing.Point(84, 366);
            this.notesList.Margin = new System.Windows.Forms.Padding(2);
            this.notesList.Name = "notesList";
            this.notesList.ScrollAlwaysVisible = true;
            this.notesList.Size = new System.Drawing.Size(564, 177);
            this.notesList.TabIndex = 25;
            this.notesList.Leave += new System.EventHandler(this.notesList_Leave);
            // 
            // CustomerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.EmailMessageText);
            this.Controls.Add(this.removeNoteBTN);
            this.Controls.Add(this.new_group);
            this.Controls.Add(this.addNewNote);
            this.Controls.Add(this.notesList);
            this.Controls.Add(this.note_label);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ContactEmailText);
            this.Controls.Add(this.ContactTitleLabel);
            this.Controls.Add(this.ContactTitleText);
            this.Controls.Add(this.GroupCombo);
            this.Controls.Add(this.EmailAttachmentBrowseButton);
            this.Controls.Add(this.AccountNoLabel);
            this.Controls.Add(this.FaxText);
            this.Controls.Add(this.EmailAttachmentLabel);
            this.Controls.Add(this.EmailAttachmentText);
            this.Controls.Add(this.EmailMessageLabel);
            this.Controls.Add(this.EmailNotificationCheck);
            this.Controls.Add(this.EmailSubjectLabel);
            this.Controls.Add(this.EmailSubjectText);
            this.Controls.Add(this.ContactPhoneExtLabel);
            this.Controls.Add(this.ContactPhoneExtText);
            this.Controls.Add(this.GroupLabel);
            this.Controls.Add(this.FaxLabel);
            this.Controls.Add(this.PhoneLabel);
            this.Controls.Add(this.PhoneText);
            this.Controls.Add(this.ContactPhoneLabel);
            this.Controls.Add(this.ContactPhoneText);
            this.Controls.Add(this.LocationLabel);
            this.Controls.Add(this.LocationText);
            this.Controls.Add(this.ZipLabel);
            this.Controls.Add(this.ZipText);
            this.Controls.Add(this.StateLabel);
            this.Controls.Add(this.StateText);
            this.Controls.Add(this.ContactLastNameLabel);
            this.Controls.Add(this.ContactLastNameText);
            this.Controls.Add(this.ContactEmailLabel);
            this.Controls.Add(this.CountryLabel);
            this.Controls.Add(this.CountryText);
            this.Controls.Add(this.CityLabel);
            this.Controls.Add(this.CityText);
            this.Controls.Add(this.Address2Label);
            this.Controls.Add(this.Address2Text);
            this.Controls.Add(this.AddressLabel);
            this.Controls.Add(this.AccountNoText);
            this.Controls.Add(this.AddressText);
            this.Controls.Add(this.ContactFirstNameLabel);
            this.Controls.Add(this.ContactFirstNameText);
            this.Controls.Add(this.CustomerLabel);
            this.Controls.Add(this.CustomerText);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "CustomerControl";
            this.Size = new System.Drawing.Size(838, 559);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// Controls created in InitializeComponent. Each text box, the check box and the combo are
        /// also registered in InitUIElements, and their change events are wired to ValueChanged.
        /// </summary>
        private TextBox ContactEmailText;
        private Label ContactTitleLabel;
        private TextBox ContactTitleText;
        private ComboBox GroupCombo;
        private Button EmailAttachmentBrowseButton;
        private Label AccountNoLabel;
        private TextBox FaxText;
        private Label EmailAttachmentLabel;
        private TextBox EmailAttachmentText;
        private Label EmailMessageLabel;
        private TextBox EmailMessageText;
        private CheckBox EmailNotificationCheck;
        private Label EmailSubjectLabel;
        private TextBox EmailSubjectText;
        private Label ContactPhoneExtLabel;
        private TextBox ContactPhoneExtText;
        private Label GroupLabel;
        private Label PhoneLabel;
        private TextBox PhoneText;
        private Label ContactPhoneLabel;
        private TextBox ContactPhoneText;
        private Label LocationLabel;
        private TextBox LocationText;
        private Label ZipLabel;
        private TextBox ZipText;
        private Label StateLabel;
        private TextBox StateText;
        private Label ContactLastNameLabel;
        private TextBox ContactLastNameText;
        private Label ContactEmailLabel;
        private Label CountryLabel;
        private TextBox CountryText;
        private Label CityLabel;
        private TextBox CityText;
        private Label Address2Label;
        private TextBox Address2Text;
        private Label AddressLabel;
        private TextBox AddressText;
        private Label ContactFirstNameLabel;
        private TextBox ContactFirstNameText;
        private Label CustomerLabel;
        private TextBox CustomerText;
        private TextBox AccountNoText;
        private Label FaxLabel;
        private Label label1;
        private Label label2;
        private Label note_label;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        /// <summary>
        /// Owner-drawn list with variable-height rows. Its Items alternate a read-only header and
        /// an editable text row, and its ReadOnly collection marks which rows are headers.
        /// </summary>
        MultiLineListBox notesList;
        /// <summary>
        /// Appends a new note pair. Lock enables it only for LockNone.
        /// </summary>
        private System.Windows.Forms.Button addNewNote;
        /// <summary>
        /// Opens the new-group dialog. Lock enables it only for LockNone.
        /// </summary>
        private System.Windows.Forms.Button new_group;
        
        /// <summary>
        /// Holds the tooltip for new_group, the only control given one here.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Modes accepted by Lock, numbered 0 to 4 in declaration order. Each alias shares the
        /// value of the member it is assigned, so Lock treats AllEnabled exactly like
        /// LockNoneButLockNoteSearchGroupAdd, and likewise for the other aliases.
        /// </summary>
        public enum LockValues
        {
            LockNone,
            LockAllButGroup,
            LockAll,
            LockNoneButLockNoteSearchGroupAdd,
            LockAllButAllowSearch,
            // MainForm.MainLock's names: transfer, group editor, load/connect-back, browse, connected.
            AllDisabled = LockAll, AllLocked = LockAllButGroup, AllEnabled = LockNoneButLockNoteSearchGroupAdd, AllClearText = LockNone, AllGreyEnabled = LockAllButAllowSearch,
        }
        private System.Windows.Forms.ToolStripMenuItem addNoteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem removeNoteToolStripMenuItem;
        /// <summary>
        /// Removes the selected note pair. Lock enables it together with addNewNote.
        /// </summary>
        private System.Windows.Forms.Button removeNoteBTN;
        /// <summary>
        /// Assigned to the control's ContextMenuStrip, with Clear, Copy and Paste items separated
        /// by two separators. Right-clicking the control's background opens it.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem copyCustomerRecordToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem pasteCustomerRecordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearCustomerRecordToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

    }
}
