using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CustomerFormControl
{
    /// <summary>
    /// The notes list: an owner-drawn list of wrapped text rows. Rows added as read-only are the
    /// bold note headers; the others can be edited in place (F2, double click or right click) and
    /// raise CellEdited when the text changes.
    /// </summary>
    public class MultiLineListBox : ListBox
    {
        /// <summary>One flag per row added through AddItem: true for a read-only row.</summary>
        public List<bool> ReadOnly = new List<bool>();
        public event EventHandler<EventArgs> CellEdited;

        private TextBox editor = new TextBox();
        private int editIndex = -1;

        public MultiLineListBox()
        {
            editor.Multiline = true;
            editor.Visible = false;
            editor.KeyDown += editor_KeyDown;
            editor.Leave += delegate { StopEditing(); };
            Controls.Add(editor);
        }

        public void AddItem(string text, bool readOnly)
        {
            ReadOnly.Add(readOnly);
            Items.Add(text);
        }

        /// <summary>Drops an edit in progress without keeping its text.</summary>
        public void ResetNotesBox()
        {
            editIndex = -1;
            editor.Visible = false;
        }

        /// <summary>Commits an edit in progress; a changed text raises CellEdited.</summary>
        public void StopEditing()
        {
            if (editIndex < 0) return;
            int index = editIndex;
            ResetNotesBox();
            if (index < Items.Count && Items[index].ToString() != editor.Text)
            {
                Items[index] = editor.Text;
                if (CellEdited != null) CellEdited(this, EventArgs.Empty);
            }
        }

        private void StartEditing()
        {
            int index = SelectedIndex;
            if (index < 0 || index >= ReadOnly.Count || ReadOnly[index]) return;
            editIndex = index;
            editor.Bounds = GetItemRectangle(index);
            editor.Text = Items[index].ToString();
            editor.Visible = true;
            editor.Focus();
            editor.SelectAll();
        }

        private void editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) ResetNotesBox();
            else if (e.KeyCode == Keys.Enter && !e.Shift) StopEditing();
            else return;
            e.SuppressKeyPress = true;
            Focus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2) StartEditing();
            base.OnKeyDown(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            StartEditing();
            base.OnDoubleClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Right) return;
            int index = IndexFromPoint(e.Location);
            if (index < 0) return;
            SelectedIndex = index;
            StartEditing();
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count) return;
            int width = Math.Max(1, ClientSize.Width - 4);
            // An owner-drawn row can be at most 255 pixels high.
            e.ItemHeight = Math.Min(255, (int)e.Graphics.MeasureString(Items[e.Index].ToString(), Font, width).Height + 4);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count) return;
            e.DrawBackground();
            bool header = e.Index < ReadOnly.Count && ReadOnly[e.Index];
            using (Font font = new Font(Font, header ? FontStyle.Bold : FontStyle.Regular))
            using (Brush brush = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(Items[e.Index].ToString(), font, brush, new RectangleF(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width - 4, e.Bounds.Height - 2));
            e.DrawFocusRectangle();
        }
    }
}
