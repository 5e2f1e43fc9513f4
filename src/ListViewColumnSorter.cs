/*
 * Orders ListView items by the text of one column, case-insensitively, in the direction set
 * through Order, by implementing IComparer over ListViewItem objects.
 */
using System.Windows.Forms;
using System.Collections;

public class ListViewColumnSorter : IComparer
{
    private int ColumnToSort;
    private SortOrder OrderOfSort;
    private CaseInsensitiveComparer ObjectCompare;

    public ListViewColumnSorter()
    {
        ColumnToSort = 0;
        OrderOfSort = SortOrder.None;
        ObjectCompare = new CaseInsensitiveComparer();
    }

    /// <summary>
    /// Text is compared as strings, so "10" sorts before "9". With SortOrder.None every pair
    /// compares equal.
    /// </summary>
    public int Compare(object x, object y)
    {
        int compareResult;
        ListViewItem listviewX, listviewY;
        listviewX = (ListViewItem)x;
        listviewY = (ListViewItem)y;
        compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
        if (OrderOfSort == SortOrder.Ascending)return compareResult;
        else if (OrderOfSort == SortOrder.Descending)  return (-compareResult);
        else return 0;
    }

    public int SortColumn
    {
        set  {ColumnToSort = value; }
        get { return ColumnToSort; }
    }
    public SortOrder Order
    {
        set { OrderOfSort = value;}
        get { return OrderOfSort; }
    }
}
