// Stand-in for the outside ListViewColumnSorter class (an IComparer for ListView columns) used by
// PlayScheduleTab and selneTor. Written from its callers: SortColumn, Order and Compare only.
using System.Collections;
using System.Windows.Forms;

public class ListViewColumnSorter : IComparer
{
    private readonly CaseInsensitiveComparer comparer = new CaseInsensitiveComparer();

    public int SortColumn { get; set; }
    public SortOrder Order { get; set; } = SortOrder.None;

    public int Compare(object x, object y)
    {
        if (Order == SortOrder.None)
            return 0;
        ListViewItem a = (ListViewItem)x, b = (ListViewItem)y;
        int result = comparer.Compare(Text(a), Text(b));
        return Order == SortOrder.Ascending ? result : -result;
    }

    private string Text(ListViewItem item)
    {
        return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : "";
    }
}
