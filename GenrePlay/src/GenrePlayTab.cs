/*
 * Shows every known genre as a checkbox in a tab page for one unit, identified by serial, with
 * that unit's enabled genres checked, plus a bottom panel showing the unit's selected genre.
 * initGenrePlayTab must run first: it stores the serial, hooks Resize, builds the fixed controls
 * and then calls SetGenres. SetGenres rebuilds all checkboxes from the database on each call,
 * including on every resize. Checking or unchecking a box writes the enabled list back at once,
 * keeping between one and MAX_GENRE_PLAYLISTS genres enabled. A right-click menu on the selection
 * panel forces a new selected genre, which is stored as a pending change and shown in red until
 * the unit is updated.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrinoFen;
using CustomControls;

namespace GenrePlay
{
    //class that will handle the tab/page in the tabcontrol
    public class GenrePlayTab : TabPage
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The composited style makes Windows paint the page and its children together
                // off-screen, which cuts flicker when every checkbox is recreated on resize.
                cp.ExStyle = cp.ExStyle | 0x02000000; // WS_EX_COMPOSITED
                return cp;
            }
        }

        //vars
        string Serial;

        //controls
        Label EnLabel = new Label();
        /// <summary>
        /// Holds one checkbox per genre; SetGenres disposes and recreates them all on each call.
        /// </summary>
        Panel ConPanel = new Panel();

        Panel SelPanel = new Panel();
        Label SelLabel = new Label();
        Label SelLabel2 = new Label();

        /// <summary>
        /// Holds the ForceSet item and is attached to SelPanel in AddControls.
        /// </summary>
        ContextMenu SelContext = new ContextMenu();
        MenuItem ForceSet = new MenuItem();

        ToolTip selTip = new ToolTip();
        /// <summary>
        /// Appended after a blank line to both tooltip texts in SetSelToolTip.
        /// </summary>
        string tipMain = "Right-click to force set the units Selected Genre.";

        /// <summary>
        /// Docked at the right of the page and made visible by SetGenres only when the multiline
        /// layout runs below the page height.
        /// </summary>
        VScrollBar ConScroll = new VScrollBar();

        //stops repeat checking
        private bool ignore = false;


        //for resizing
        private void Tab_Resized(object sender, EventArgs e)
        {
            // ChangeSize calls SetGenres, so the checkbox layout is recomputed for the new panel
            // width.
            ChangeSize();
        }

        //for resizing
        private void ConScroll_Scroll(object sender, ScrollEventArgs e)
        {
        }

        //for resizing
        private void ConPanel_MouseWheel(object sender, MouseEventArgs e)
        {

        }

        //checks or unchecks a genre... Sets changes to unit
        private void CheckBox_Checked(object sender, EventArgs e)
        {
            // ignore is true while this handler sets b.Checked itself to undo a change; otherwise
            // the undo would re-enter and act on the opposite branch.
            if (!ignore)
            {
                CheckBox b = (CheckBox)sender;
                // The enabled list is re-read from the database on each click, so the count
                // reflects what is stored, not the on-screen boxes.
                List<string> genres = DatabaseMethods.getEnabledGenres(Serial);
                if (b.Checked)
                {
                    // When the stored count already equals the maximum, the new check is refused
                    // and undone after the dialog closes.
                    if (genres.Count == TALVONIAStudioGlobal.MAX_GENRE_PLAYLISTS)
                    {
                        new EventViewer("Max Enabled Genres Reached", "You can have a max of: " + TALVONIAStudioGlobal.MAX_GENRE_PLAYLISTS.ToString()
                            + " enabled genres... Disable another genre and try again.", "", QuickMethod.FindRoot(this), 1, System.Drawing.SystemIcons.Error).ShowDialog();
                            ignore = true;
                            b.Checked = false;
                            ignore = false;
                    }
                    else
                    {
                        genres.Add(b.Text);
                        // Stored as a comma-terminated string, e.g. ["Rock","Pop"] becomes
                        // "Rock,Pop,".
                        DatabaseMethods.SetEnabledGenres(Serial, GenrePlayGlobal.ConvertListToEnabledGenreString(genres));
                    }
                }
                else
                {
                    // Unchecking the only enabled genre is refused: the box is re-checked under
                    // ignore before the dialog is shown.
                    if (genres.Count == 1)
                    {
                        ignore = true;
                        b.Checked = true;
                        EventViewer d = new EventViewer("Invalid Operation", "A unit with GenrePlay enabled must have at least one Genre enabled at all times.", "",
                        this, 1, System.Drawing.SystemIcons.Error);
                        d.ShowDialog();
                        ignore = false;
                    }
                    else
                    {
                        //deal with out of sync
                        string sel = DatabaseMethods.GetSelectedGenre(Serial);

                        //remove and set changes
                        genres.Remove(b.Text);

                        //check to see if we just unchecked the currently selected one
                        if (b.Text == sel)
                        {
                            //set new selected genre
                            sel = "";
                            // If the unchecked genre was the selected one, the first remaining
                            // enabled genre becomes the selection, e.g. enabled [Jazz, Rock] with
                            // Jazz selected gives Rock; it stays empty when nothing is left.
                            if (genres.Count != 0)
                            {
                                sel = genres[0];
                            }

                            //set changes
                            DatabaseMethods.UpdateSelectedChange(Serial, true);
                            // Together with the change flag set just above, this stores the new
                            // selection as pending; SetGenres reads that flag to show it in red.
                            DatabaseMethods.UpdateSelectedGenre(Serial, sel);
                        }

                        // Written on every uncheck that was not refused, whether or not the
                        // selection moved.
                        DatabaseMethods.SetEnabledGenres(Serial, GenrePlayGlobal.ConvertListToEnabledGenreString(genres));
                    }
                }
            }
        }

        //force set select genre.. promps user
        private void ForceSelectChange_Clicked(object sender, EventArgs e)
        {
            // The dialog gets the serial and this page as owner; its chosen genre is read only
            // when it returns OK.
            TooManySelected t = new TooManySelected(Serial, this);
            DialogResult r = t.ShowDialog();

            if (r == DialogResult.OK)
            {
                // The label is updated in place rather than by rebuilding, using the same red text
                // and pending tooltip that SetGenres shows when the change flag is set.
                SelLabel.Text = "Setting Selected Genre to: " + t.ForceSelectedGenre;
                SetSelToolTip(true);
                SelLabel.ForeColor = System.Drawing.Color.Red;
                DatabaseMethods.UpdateSelectedGenre(Serial, t.ForceSelectedGenre);
                DatabaseMethods.UpdateSelectedChange(Serial, true);
            }
        }

        //sets the tooltip for the selected genre indicator
        private void SetSelToolTip(bool red)
        {
            // red true means the selection is still pending for the unit; false means it is the
            // unit's current one.
            string message = "This selection has not yet been set to the unit and will be updated on the next connection.";
            if (!red)
            { message = "This is the currently selected genre on the unit."; }

            message += "\r\n\r\n" + tipMain;

            // The same text goes on the panel and both labels, so hovering anywhere in the
            // selection area shows it.
            selTip.SetToolTip(SelPanel, message);
            selTip.SetToolTip(SelLabel, message);
            selTip.SetToolTip(SelLabel2, message);
        }

        //used to set up the tab to work
        public void initGenrePlayTab(string serial)
        {
            // Must be set before SetGenres, which passes it to every database call.
            Serial = serial;

            //lets change the size everytime so that the container will be the proper size
            this.Resize += new EventHandler(Tab_Resized);

            //add controls for use later
            AddControls();

            //fill tab based on lib
            SetGenres();
        }

        //used to set up the genre tab page controls based on serial... must be set in init first
        public void SetGenres()
        {
            //clear it out
            for (int i = ConPanel.Controls.Count - 1; i >= 0; i--)
            {
                // Walks back to front because disposing a child control also removes it from
                // ConPanel.Controls, which would shift later indexes.
                Control old = ConPanel.Controls[i];
                // Each checkbox is given its own Font below, so that font is disposed too unless
                // it is the panel's own.
                System.Drawing.Font oldFont = old.Font;
                old.Dispose();
                if (oldFont != ConPanel.Font)
                    oldFont.Dispose();
            }
            ConPanel.Controls.Clear();
            // Hidden here and shown again only if the multiline layout below needs it.
            ConScroll.Visible = false;

            //get the selected genre for the unit
            string sel = DatabaseMethods.GetSelectedGenre(Serial);

            // loadedGenres holds every genre; enboundGenres holds only those enabled for this
            // unit.
            List<string> loadedGenres = DatabaseMethods.GetGenres();
            List<string> enboundGenres = DatabaseMethods.getEnabledGenres(Serial);

            //remove empty genres
            for (int n = loadedGenres.Count - 1; n > -1; n--)
            {
                // Empty names are dropped from both lists so they get no blank checkbox and an
                // enabled list of only empty entries counts as none.
                if (loadedGenres[n] == "")
                    loadedGenres.RemoveAt(n);

            }

            for (int n = enboundGenres.Count - 1; n > -1; n--)
            {
                if (enboundGenres[n] == "")
                    enboundGenres.RemoveAt(n);

            }

            //deal with none enabled
            if (enboundGenres.Count == 0)
            {
                // With nothing enabled, the unit gets the default genres, and the result is
                // written back so later reads see them.
                enboundGenres = DatabaseMethods.getDefaultGenres();//of size 4 max

                // Tops the list up to four from a second read of the defaults, skipping names
                // already present and stopping when the defaults run out.
                if (enboundGenres.Count < 4)
                {
                    List<string> defaults = DatabaseMethods.getDefaultGenres();
                    int n = 0;
                    while (enboundGenres.Count < 4)
                    {
                        if (n == defaults.Count)
                        {
                            break;
                        }

                        if (!enboundGenres.Contains(defaults[n]))
                        {
                            enboundGenres.Add(defaults[n]);
                        }

                        n++;
                    }
                }

                //write changes
                DatabaseMethods.writeEndabledGenres(Serial, enboundGenres);
            }


            //update selected genre
            if (sel != "")
            {
                // With a stored selection, the change flag decides between pending (red) and
                // confirmed (green).
                if (DatabaseMethods.GetSelectedChange(Serial))
                {
                    SelLabel.Text = "Setting Selected Genre to: " + sel;
                    SelLabel.ForeColor = System.Drawing.Color.Red;
                    SetSelToolTip(true);
                }
                else
                {
                    SelLabel.Text = "Currently Selected Genre: " + sel;
                    SelLabel.ForeColor = System.Drawing.Color.Green;
                    SetSelToolTip(false);
                }
            }
            else
            {
                //if nothing selected. Set to first in database... shouldnt happen... but just in case
                sel = enboundGenres[0];
                // With no stored selection, the first enabled genre is stored and flagged as a
                // change, and the label is shown in red.
                SelLabel.Text = "Currently Selected Genre: " + sel;
                SetSelToolTip(false);
                SelLabel.ForeColor = System.Drawing.Color.Red;
                DatabaseMethods.UpdateSelectedGenre(Serial, sel);
                DatabaseMethods.UpdateSelectedChange(Serial, true);
            }

            //add enabled ontop of the rest
            foreach (string e in enboundGenres)
            {
                // Each enabled genre is removed and the whole enabled list prepended, so every
                // enabled genre appears once even if absent from the full list; Sort then puts all
                // names in sorted order.
                loadedGenres.Remove(e);
            }

            loadedGenres.InsertRange(0, enboundGenres);
            loadedGenres.Sort();

            //add the controls
            if (loadedGenres.Count > 0)
            {
                //get stringlengths
                Dictionary<string, int> stringLengths = GetStringLengths(loadedGenres);

                //args
                int baseXOffset = 13;
                int baseYOffset = 9;
                // Added to each text width to make room for the box beside the text.
                int baseYChckPadding = 20;
                int baseXChckPadding = 10;

                // In the multiline layout, rows are 18 + 10 = 28 pixels apart.
                int baseYScrollStep = 18;
                int baseYScrollPad = 10;

                //get total length
                int totalLength = 0;
                foreach (KeyValuePair<string, int> i in stringLengths)
                {
                    // Sums text width + 20 + 10 gap per genre, then drops the last gap, e.g.
                    // widths 40 and 60 give 70 + 90 - 10 = 150; one row is used if 150 + 26 is
                    // below the panel width.
                    totalLength += i.Value + baseYChckPadding + baseXChckPadding;
                }
                totalLength -= baseXChckPadding;

                if ((totalLength + (baseXOffset * 2)) < ConPanel.Width)
                {
                    //do one long line
                    int curXOffset = baseXOffset;

                    // The dictionary holds each distinct name once, so a repeated genre gets a
                    // single checkbox in this layout.
                    foreach (KeyValuePair<string, int> i in stringLengths)
                    {
                        //add a checkbox
                        CheckBox chck = new CheckBox();

                        //check if enabled
                        if (enboundGenres.Contains(i.Key))
                        {
                            //set the checked value
                            chck.Checked = true;
                        }


                        //set values
                        int curwidth = i.Value + baseYChckPadding;


                        //init
                        chck.CheckedChanged -= new EventHandler(CheckBox_Checked);
                        // Checked is set before the handler is attached, so the initial state does
                        // not run CheckBox_Checked or write to the database.
                        chck.CheckedChanged += new EventHandler(CheckBox_Checked);

                        chck.Text = i.Key;
                        // A new Font per box, which the clearing loop at the top of SetGenres
                        // later disposes.
                        chck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
                        chck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        // All boxes share y = 9; x advances by the box width plus the 10-pixel
                        // gap.
                        chck.Location = new System.Drawing.Point(curXOffset, baseYOffset);
                        chck.Width = curwidth;
                        ConPanel.Controls.Add(chck);
                        chck.BringToFront();

                        //move up
                        curXOffset += curwidth + baseXChckPadding;
                    }
                }
                else
                {
                    //do multiline
                    int longestString = FindLargestString(loadedGenres);

                    // Every box in the multiline layout gets the same width, the longest text plus
                    // 20, forming a grid.
                    int curXOffset = baseXOffset;
                    int curYOffset = baseYOffset;

                    int constSize = longestString + baseYChckPadding;

                    foreach (string g in loadedGenres)
                    {

                        // Wraps when the longest text would pass the right margin, e.g. panel
                        // width 300 and longest 80: boxes at x 13 and 123 fit, but 233 + 80 > 287,
                        // so the next starts at x 13, y 37.
                        if (curXOffset + (longestString) > (ConPanel.Width - baseXOffset))
                        {
                            curXOffset = baseXOffset;
                            curYOffset += baseYScrollStep + baseYScrollPad;
                        }

                        // Compared against the page height, not ConPanel's; once shown, the
                        // scrollbar stays visible for the rest of this call.
                        if (curYOffset > this.Height && !ConScroll.Visible)
                        {
                            ConScroll.Visible = true;
                        }

                        //add a checkbox
                        CheckBox chck = new CheckBox();

                        //check if enabled
                        if (enboundGenres.Contains(g))
                        {
                            //set the checked value
                            chck.Checked = true;
                        }

                        //init
                        chck.CheckedChanged -= new EventHandler(CheckBox_Checked);
                        chck.CheckedChanged += new EventHandler(CheckBox_Checked);

                        chck.Text = g;
                        chck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
                        chck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        chck.Location = new System.Drawing.Point(curXOffset, curYOffset);
                        // constSize, not the box's own text width, keeps the columns aligned.
                        chck.Width = constSize;
                        ConPanel.Controls.Add(chck);
                        chck.BringToFront();

                        //move up
                        curXOffset += constSize + baseXChckPadding;
                    }
                }
            }
        }

        //gets the lengths of the each string based on current font
        private Dictionary<string, int> GetStringLengths(List<string> genres)
        {
            // Measures each distinct genre once with the same font the checkboxes use;
            // Convert.ToInt32 rounds the width to the nearest whole pixel.
            Dictionary<string, int> toReturn = new Dictionary<string, int>();

            //loop through
            foreach (string g in genres)
            {
                if (!toReturn.ContainsKey(g))
                    toReturn.Add(g, Convert.ToInt32(this.CreateGraphics().MeasureString(g, new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular)).Width));
            }

            return toReturn;
        }

        //get the width of the largest string from a list
        private int FindLargestString(List<string> genres)
        {
            // Returns the widest measured text, or 0 for an empty list.
            int toReturn = 0;
            foreach(string s in genres)
            {
                int curVal = Convert.ToInt32(this.CreateGraphics().MeasureString(s, new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular)).Width);
                if (curVal > toReturn)
                {
                    toReturn = curVal;
                }
            }

            return toReturn;
        }

        //change size
        public void ChangeSize()
        {
            //also handles dynamic scrollbar required height
            SetGenres();
        }

        //used to set up the controls for display
        private void AddControls()
        {
            //Enabled Unit Genres:
            EnLabel.Text = "Enable Unit Genres:";
            EnLabel.Dock = DockStyle.Top;
            EnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            EnLabel.BackColor = System.Drawing.SystemColors.Window;
            // Docked at the top, above the checkbox area.
            this.Controls.Add(EnLabel);

            //ConScroll
            ConScroll.Dock = DockStyle.Right;
            this.Controls.Add(ConScroll);

            //SelPanel
            selTip.AutoPopDelay = 20000;
            //set context menu inside here
            SelLabel.Text = "Currently Selected Genre: NONE";
            ForceSet.Text = "Force Set Selected Genre";
            ForceSet.Click -= new EventHandler(ForceSelectChange_Clicked);
            ForceSet.Click += new EventHandler(ForceSelectChange_Clicked);
            SelContext.MenuItems.Add(ForceSet);
            // The menu is set on SelPanel itself, not on the labels inside it.
            SelPanel.ContextMenu = SelContext;

            SelLabel.Dock = DockStyle.Top;
            SelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // The two 19-pixel labels fill the 38-pixel panel, one docked top and one bottom.
            SelLabel.Height = 19;
            SelPanel.Controls.Add(SelLabel);
            SelPanel.Height = 19 * 2;

            SelPanel.BorderStyle = BorderStyle.FixedSingle;
            SelPanel.Dock = DockStyle.Bottom;

            SelLabel2.Text = "(Hover for more information or Right-click to force set the units selected Genre)";
            SelLabel2.Height = 19;
            SelLabel2.ForeColor = System.Drawing.Color.Gray;

            SelLabel2.Dock = DockStyle.Bottom;
            SelLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            SelPanel.Controls.Add(SelLabel2);
            SelLabel2.BringToFront();
            this.Controls.Add(SelPanel);

            ConPanel.Dock = DockStyle.Fill;
            ConPanel.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(ConPanel);
            // ConPanel is brought to the front so it is docked last and fills the space left by
            // the label, scrollbar and selection panel.
            ConPanel.BringToFront();

            //hook resize stuff here
            ConScroll.Scroll -= new ScrollEventHandler(ConScroll_Scroll);
            // The scroll and mouse-wheel handlers are detached before being attached, so they are
            // never hooked twice.
            ConScroll.Scroll += new ScrollEventHandler(ConScroll_Scroll);
            ConPanel.MouseWheel -= new MouseEventHandler(ConPanel_MouseWheel);
            ConPanel.MouseWheel += new MouseEventHandler(ConPanel_MouseWheel);

            //set defaults
            ConScroll.Visible = false;
        }
    }
}
