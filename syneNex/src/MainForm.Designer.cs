namespace syneNex
{
    using System;
    using System.Globalization;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    
    partial class MainForm : Form
    {
        private void SetGenrePlayItems()
        {
            if (BrinoFen.logclass.IsUnitiLink(Global.Unit.SerialNo))
           {
                SettingGenrePlay = true;
                unit1Form.EnableGenrePlayCheckBox.Checked = GenrePlay.DatabaseMethods.IsGenrePlayEnabled(Global.Unit.SerialNo);

                if (unit1Form.EnableGenrePlayCheckBox.Checked)
                {
                    string SelectedGenre = GenrePlay.DatabaseMethods.GetSelectedGenre(Global.Unit.SerialNo);
                    if (SelectedGenre != "")
                    {
                        Dictionary<string, List<GenrePlay.GenrePlayLibFile>> GenreLibrary = GenrePlay.DatabaseMethods.GetGenreLibrary();
                        if (!GenreLibrary.ContainsKey(SelectedGenre) || (GenreLibrary[SelectedGenre].Count == 0))
                        {
                            foreach (KeyValuePair<string, List<GenrePlay.GenrePlayLibFile>> kvp in GenreLibrary)
                            {
                                if (kvp.Value.Count > 0)
                                {
                                    SelectedGenre = kvp.Key;
                                    GenrePlay.DatabaseMethods.UpdateSelectedGenre(Global.Unit.SerialNo, SelectedGenre);
                                    GenrePlay.DatabaseMethods.UpdateSelectedChange(Global.Unit.SerialNo, true);
                                    break;
                                }
                            }
                        }
                    }
                }


                bool GenrePlayFailed = false;
                if (Global != null)
                {
                    if (GenrePlay.GenrePlayGlobal.IsUnitGenrePlayCapable(Global))
                    {
                        if (GenrePlay.DatabaseMethods.IsGenrePlayEnabled(Global.Unit.SerialNo))
                        {
                            if ((BrinoFen.logclass.GlobalOpenForm == 1) || (BrinoFen.logclass.GlobalOpenForm == 2))
                            {
                                unit1Form.EnableGenrePlayCheckBox.Checked = true;
                                unit1Form.EnableGenrePlayCheckBox.Enabled = true;

                                if (!TabControl.TabPages.Contains(GenrePlayTab))
                                    TabControl.TabPages.Insert(TabControl.TabPages.Contains(tabChannelA) ? TabControl.TabPages.IndexOf(tabChannelA) : TabControl.TabPages.IndexOf(theILINK) + 1, GenrePlayTab);
                                TabControl.TabPages.Remove(tabChannelA);
                                TabControl.TabPages.Remove(tabChannelB);
                                TabControl.TabPages.Remove(theStream);
                                GenrePlayTab.initGenrePlayTab(Global.Unit.SerialNo);
                                GenrePlayTab.SetGenres();
                                unit1Form.SetToolTip(2);
                            }
                            else
                            {
                                TabControl.TabPages.Remove(tabChannelA);
                                TabControl.TabPages.Remove(tabChannelB);
                                TabControl.TabPages.Remove(theStream);
                                unit1Form.SetToolTip(3);
                            }
                        }
                        else
                        {
                            GenrePlayFailed = true;
                            unit1Form.SetToolTip(2);
                        }
                    }
                    else
                    {
                        GenrePlayFailed = true;
                        if ((BrinoFen.logclass.GlobalOpenForm != 1) && (BrinoFen.logclass.GlobalOpenForm != 2))
                            unit1Form.SetToolTip(3);
                        else if (BrinoFen.logclass.CheckExtFirmware(7, 
                                                                        36,
                                                                        'U',
                                                                        8, false, Global))
                            unit1Form.SetToolTip(1);
                        else
                            unit1Form.SetToolTip(0);
                    }
                }
                else
                    GenrePlayFailed = true;

                if (GenrePlayFailed)
                {
                    if (((BrinoFen.logclass.GlobalOpenForm == 1) || (BrinoFen.logclass.GlobalOpenForm == 2)) &&
                             GenrePlay.GenrePlayGlobal.IsUnitGenrePlayCapable(Global))
                    {
                        unit1Form.EnableGenrePlayCheckBox.Enabled = true;
                        if (GenrePlay.DatabaseMethods.IsGenrePlayEnabled(Global.Unit.SerialNo))
                            unit1Form.EnableGenrePlayCheckBox.Checked = true;
                        else
                            unit1Form.EnableGenrePlayCheckBox.Checked = false;
                    }
                    else
                    {
                        unit1Form.EnableGenrePlayCheckBox.Enabled = false;
                        unit1Form.EnableGenrePlayCheckBox.Checked = false;
                    }

                    TabControl.TabPages.Remove(GenrePlayTab);
                    if (!TabControl.TabPages.Contains(tabChannelA))
                        TabControl.TabPages.Insert(TabControl.TabPages.IndexOf(theILINK) + 1, tabChannelA);
                    if (!TabControl.TabPages.Contains(tabChannelB))
                        if (!Global.Unit.SerialNo.StartsWith("S") && !Global.Unit.SerialNo.StartsWith("M"))
                            TabControl.TabPages.Insert(TabControl.TabPages.IndexOf(theILINK) + 1, tabChannelB);
                    if (!TabControl.TabPages.Contains(theStream))
                        if (Convert.ToDecimal(Global.Unit.Firmware, CultureInfo.InvariantCulture) >= 7.14M && BrinoFen.logclass.AllowStream())
                            TabControl.TabPages.Add(theStream);
                }

                SettingGenrePlay = false;
           }
            else
                TabControl.TabPages.Remove(GenrePlayTab);
        }

        private void GenrePlayToolStripButton_FormClosed(object sender, FormClosedEventArgs e)
        {
            CustomControls.CustomDocking.UndockControl(GPF);

            GPF = null;
            GenrePlayToolStripButton.Image = Properties.Resources.Gplay;
        }

        private void FactoryCommandTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.L) && (e.Modifiers == Keys.Control))
            {
                if (label3.Text.Equals("Caps Off"))
                {
                    label3.Text = "";
                    FactoryCommandTextBox.CharacterCasing = CharacterCasing.Upper;
                }
                else
                {
                    label3.Text = "Caps Off";
                    FactoryCommandTextBox.CharacterCasing = CharacterCasing.Normal;
                }
            }
        }
        private void deleteConnectBacksBySerialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            delBySerialCb = new Form();
            delBySerialCb.FormClosing += delBySerialCb_closing;
            delBySerialCb.Size = new Size(275, 125);
            delBySerialCb.Text = "Delete Connect-Back Records By Serial";
            delBySerialCb.FormBorderStyle = FormBorderStyle.FixedToolWindow;

            Label delLabel = new Label();
            delLabel.Width = 275;
            delLabel.Text = "What serial number would you like to delete?";
            delBySerialCb.Controls.Add(delLabel);
            TextBox serialText = new TextBox();
            serialText.Height = 23;
            serialText.Width = 205;
            serialText.Top = 23;
            serialText.Left = 30;
            delBySerialCb.Controls.Add(serialText);
            Button delBySerial = new Button();
            delBySerial.Click += deleteByCbSerial_click;
            delBySerial.Width = 253;
            delBySerial.Top = 60;
            delBySerial.Left = 3;
            delBySerial.Text = "Submit";
            delBySerialCb.Controls.Add(delBySerial);
            delBySerialCb.ShowDialog();
            delBySerialCb.Dispose();
        }
        private void delBySerialCb_closing(object sender, FormClosingEventArgs e)
        {
            delBySerialCb.FormClosing -= delBySerialCb_closing;
            delBySerialCb.Controls[2].Click -= deleteByCbSerial_click;
        }
        private void deleteByCbSerial_click(object sender, EventArgs e)
        {
            string currentSerial = delBySerialCb.Controls[1].Text;
            char firstChar = currentSerial.Length > 0 ? char.ToLower(currentSerial[0]) : '\0';
            char[] serials = { 'k', 's', 'm' };
            if (currentSerial.Length == 8 && serials.Contains(firstChar))
            {
                List<int> itemsToDel = new List<int>();
                SQLAccess.SearchAssitant.FillSearchItems(4);
                foreach (SQLAccess.SearchValues sv in SQLAccess.SearchAssitant.CBSearchItems)
                {
                    if (sv.SERIAL.ToLower() == currentSerial.ToLower())
                        itemsToDel.Add(sv.UNITINDEX);
                }
                if (itemsToDel.Count > 0)
                {
                    DialogResult verify = MessageBox.Show("You are about to delete all Connect-Back records for Serial #: '" + currentSerial + "', do you wish to continue?", "Deletetion Verification", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (verify == DialogResult.Yes)
                    {
                        delBySerialCb.FormClosing -= delBySerialCb_closing;
                        delBySerialCb.Controls[2].Click -= deleteByCbSerial_click;
                        user_changed = false;
                        foreach (int index in itemsToDel)
                            SQLAccess.TALVONIAStudioDatabase.DeleteRecord(index, BrinoFen.TALVONIAGlobals.MSSQLDatabaseEnum.iC, false);
                        MessageBox.Show("Deleted " + itemsToDel.Count + " Connect-Back records for Serial #: '" + currentSerial + "'!", "Process Completed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        reload = true;
                        // Closed once the box is answered; disposed when its ShowDialog returns.
                        delBySerialCb.Close();
                    }
                }
                else
                    MessageBox.Show("Could not find any Connect-Back records for Serial #: '" + currentSerial + "'...", "No Match", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                MessageBox.Show("The serial number must be 8 characters long and start with a 'K'", "Serial Format Improper", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        private void clearErrorLogs_Click(object sender, EventArgs e)
        {
            SQLAccess.TALVONIAStudioDatabase.ArchiveErrorLogs();
        }

        private void validateRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new RecordValidation().ShowDialog();
            Navigate("RELOAD", BrinoFen.logclass.GlobalOpenForm, false);
        }

        private void checkForUpdatesToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            BrinoFen.Updater check4updates = new BrinoFen.Updater(true);
            check4updates.checkForUpdates();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
