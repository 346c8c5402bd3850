// Stand-in for the outside ListViewColumnSorter class (an IComparer for ListView columns) used by
// PlayScheduleTab and selneTor. Written from its callers: SortColumn, Order and Compare only.
// Rows that compare equal (all rows while Order is None) keep the order they were added in, as
// the Windows list view sort does; Mono's sort would otherwise shuffle them.
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public class ListViewColumnSorter : IComparer
{
    private static readonly ConditionalWeakTable<ListViewItem, object> added = new ConditionalWeakTable<ListViewItem, object>();
    private static long next;
    private readonly CaseInsensitiveComparer comparer = new CaseInsensitiveComparer();

    public int SortColumn { get; set; }
    public SortOrder Order { get; set; } = SortOrder.None;

    public int Compare(object x, object y)
    {
        ListViewItem a = (ListViewItem)x, b = (ListViewItem)y;
        int result = Order == SortOrder.None ? 0 : comparer.Compare(Text(a), Text(b));
        if (Order == SortOrder.Descending)
            result = -result;
        return result != 0 ? result : Added(a).CompareTo(Added(b));
    }

    private string Text(ListViewItem item)
    {
        return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : "";
    }

    // Numbers rows not seen before in their list order, which a sort has not yet changed when
    // it first compares them.
    private static long Added(ListViewItem item)
    {
        object number;
        if (!added.TryGetValue(item, out number))
        {
            if (item.ListView != null)
                foreach (ListViewItem row in item.ListView.Items)
                    if (!added.TryGetValue(row, out number))
                        added.Add(row, next++);
            if (!added.TryGetValue(item, out number))
                added.Add(item, number = next++);
        }
        return (long)number;
    }
}
