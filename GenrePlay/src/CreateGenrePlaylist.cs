/*
 * A modal dialog that asks for a genre playlist name, either a new one or a rename of oldName. The
 * constructor loads the existing genre names in lower case, and each text change checks the typed
 * name against them. An empty or taken name turns red and disables the button; a free name is
 * copied to NewPlaylistName. Only the button closes with OK, and the FormClosing handler turns
 * every other close into Cancel, so callers should read NewPlaylistName only after OK.
 */
using CustomControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GenrePlay
{
    public class CreateGenrePlaylist : Form
    {
        private Control Main;
        /// <summary>
        /// Filled once in the constructor, so genres added while the dialog is open are not
        /// checked.
        /// </summary>
        private List<string> CurrentPlaylists;
        private TextBox textBox1;
        private Button button1;
        /// <summary>
        /// Holds the last free name typed; it is not cleared when the text later becomes invalid.
        /// </summary>
        public string NewPlaylistName = "";
        /// <summary>
        /// Tells CreateGenrePlaylist_FormClosing that the close came from button1_Click.
        /// </summary>
        private bool GoodClose = false;
        private IContainer components = null;

        public CreateGenrePlaylist(Control main, string oldName, bool rename)
        {
            this.InitializeComponent();
            this.Main = main;
            this.CurrentPlaylists = DatabaseMethods.GetGenres();
            // Names are stored lower-cased so the lookup in textBox1_TextChanged ignores case.
            for (int i = 0; i < (from x in this.CurrentPlaylists
                                select x).Count<string>(); i++)
            {
                this.CurrentPlaylists[i] = this.CurrentPlaylists[i].ToLower();
            }
            if (rename)
            {
                // InitializeComponent has already set the title, so "Create Genre Playlist"
                // becomes "Rename Genre Playlist".
                this.Text = this.Text.Replace("Create", "Rename");
                this.button1.Text = "Rename";
                this.textBox1.Text = oldName;
                // Selects the whole old name so typing replaces it.
                this.textBox1.SelectionStart = 0;
                this.textBox1.SelectionLength = this.textBox1.Text.Length;
                this.Icon = Icon.FromHandle(Properties.Resources.rename.GetHicon());
            }
            else
            {
                this.Icon = Icon.FromHandle(Properties.Resources.add_24x24.GetHicon());
            }
        }

        private void CreateGenrePlaylist_Load(object sender, EventArgs e)
        {
            QuickMethod.MiddleFormPoint(this.Main, this, false);
            this.Icon = SystemIcons.Question;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // For example, with an existing genre "Rock" the entry "ROCK" becomes "rock", matches,
            // and is rejected.
            if (this.textBox1.Text.Length == 0 || this.CurrentPlaylists.Contains(this.textBox1.Text.ToLower()))
            {
                this.textBox1.ForeColor = Color.Red;
                this.button1.Enabled = false;
            }
            else
            {
                // Updated only for a name not already taken, so a red name never reaches the
                // caller. In rename mode the old name fills the box, so it stays empty until the
                // text changes to a free name.
                this.NewPlaylistName = this.textBox1.Text;
                this.textBox1.ForeColor = SystemColors.ControlText;
                this.button1.Enabled = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Set before DialogResult and Close(), because FormClosing runs during either (Mono
            // raises it when a modal form's DialogResult is set) and would otherwise turn the
            // result into Cancel.
            this.GoodClose = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CreateGenrePlaylist_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close not made through the button reports Cancel.
            if (!this.GoodClose)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(12, 12);
            this.textBox1.MaxLength = 16;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(184, 20);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new Point(73, 38);
            this.button1.Name = "button1";
            this.button1.Size = new Size(61, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Add";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // CreateGenrePlaylist
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(208, 68);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateGenrePlaylist";
            this.Text = "Create Genre Playlist";
            this.FormClosing += new FormClosingEventHandler(this.CreateGenrePlaylist_FormClosing);
            this.Load += new EventHandler(this.CreateGenrePlaylist_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
