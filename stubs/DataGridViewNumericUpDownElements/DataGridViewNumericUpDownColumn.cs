// Stand-in for the outside DataGridViewNumericUpDownElements column: a DataGridView column whose
// cells are edited with a NumericUpDown limited to the column's Minimum and Maximum.
using System;
using System.Windows.Forms;

namespace DataGridViewNumericUpDownElements
{
    public class DataGridViewNumericUpDownColumn : DataGridViewColumn
    {
        public DataGridViewNumericUpDownColumn() : base(new DataGridViewNumericUpDownCell())
        {
            Maximum = 100;
        }

        public decimal Minimum { get; set; }
        public decimal Maximum { get; set; }
    }

    public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get { return typeof(NumericUpDownEditingControl); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            NumericUpDownEditingControl ctl = (NumericUpDownEditingControl)DataGridView.EditingControl;
            DataGridViewNumericUpDownColumn column = OwningColumn as DataGridViewNumericUpDownColumn;
            if (column != null)
            {
                ctl.Minimum = column.Minimum;
                ctl.Maximum = column.Maximum;
            }
            decimal value;
            decimal.TryParse(Convert.ToString(GetValue(rowIndex)), out value);
            ctl.Value = Math.Max(ctl.Minimum, Math.Min(ctl.Maximum, value));
        }
    }

    public class NumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public bool RepositionEditingControlOnValueChange { get { return false; } }
        public Cursor EditingPanelCursor { get { return Cursor; } }

        public object EditingControlFormattedValue
        {
            get { return Value.ToString(); }
            set
            {
                decimal d;
                if (decimal.TryParse(Convert.ToString(value), out d))
                    Value = Math.Max(Minimum, Math.Min(Maximum, d));
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// Only the font is taken from the cell style here; the library's control also takes the
        /// fore and back colours and the text alignment.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle style)
        {
            Font = style.Font;
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Home: case Keys.End:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll) { }

        protected override void OnValueChanged(EventArgs e)
        {
            EditingControlValueChanged = true;
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(e);
        }
    }
}
