// Stand-in for the outside DataGridView date and time columns (CalendarColumn, TimeColumn): text
// cells that are edited with a DateTimePicker, short date or HH:mm. Written from the callers.
using System;
using System.Windows.Forms;

public class CalendarColumn : DataGridViewColumn
{
    public CalendarColumn() : base(new CalendarCell())
    {
        DefaultCellStyle.Format = "d";
    }
}

public class TimeColumn : DataGridViewColumn
{
    public TimeColumn() : base(new TimeCell())
    {
        DefaultCellStyle.Format = "HH:mm";
    }
}

public class CalendarCell : DataGridViewTextBoxCell
{
    public override Type EditType
    {
        get { return typeof(CalendarEditingControl); }
    }

    public override object DefaultNewRowValue
    {
        get { return DateTime.Now; }
    }

    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
    {
        base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        CalendarEditingControl ctl = (CalendarEditingControl)DataGridView.EditingControl;
        SetFormat(ctl);
        object value = GetValue(rowIndex);
        DateTime date;
        ctl.Value = value is DateTime ? (DateTime)value
            : DateTime.TryParse(Convert.ToString(value), out date) ? date : DateTime.Now;
    }

    protected virtual void SetFormat(CalendarEditingControl ctl)
    {
        ctl.Format = DateTimePickerFormat.Short;
        ctl.ShowUpDown = false;
    }
}

public class TimeCell : CalendarCell
{
    protected override void SetFormat(CalendarEditingControl ctl)
    {
        ctl.Format = DateTimePickerFormat.Custom;
        ctl.CustomFormat = "HH:mm";
        ctl.ShowUpDown = true;
    }
}

public class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
{
    private bool valueChanged;

    public DataGridView EditingControlDataGridView { get; set; }
    public int EditingControlRowIndex { get; set; }
    public bool RepositionEditingControlOnValueChange { get { return false; } }
    public Cursor EditingPanelCursor { get { return Cursor; } }

    public bool EditingControlValueChanged
    {
        get { return valueChanged; }
        set { valueChanged = value; }
    }

    public object EditingControlFormattedValue
    {
        get { return Format == DateTimePickerFormat.Custom ? Value.ToString(CustomFormat) : Value.ToShortDateString(); }
        set
        {
            DateTime date;
            if (value is string && DateTime.TryParse((string)value, out date))
                Value = date;
        }
    }

    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
        return EditingControlFormattedValue;
    }

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle style)
    {
        Font = style.Font;
        CalendarForeColor = style.ForeColor;
        CalendarMonthBackground = style.BackColor;
    }

    public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
    {
        switch (key & Keys.KeyCode)
        {
            case Keys.Left: case Keys.Up: case Keys.Down: case Keys.Right:
            case Keys.Home: case Keys.End: case Keys.PageDown: case Keys.PageUp:
                return true;
            default:
                return !dataGridViewWantsInputKey;
        }
    }

    public void PrepareEditingControlForEdit(bool selectAll) { }

    protected override void OnValueChanged(EventArgs eventargs)
    {
        valueChanged = true;
        if (EditingControlDataGridView != null)
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
        base.OnValueChanged(eventargs);
    }
}
