/*
 * Creates the empty result table used by the collector: five string columns, CategoryID,
 * ItemHeader, ItemSub, Item and Value, in that order, with each call returning a new table.
 */
namespace DataTableFilelds
{
    class TABLE
    {
        public System.Data.DataTable dTable()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            // getRow and GetSubRow fill rows by these exact column names.
            System.Data.DataColumn dc = new System.Data.DataColumn("CategoryID", typeof(string));
            dt.Columns.Add(dc);
            dc = new System.Data.DataColumn("ItemHeader", typeof(string));
            dt.Columns.Add(dc);
            dc = new System.Data.DataColumn("ItemSub", typeof(string));
            dt.Columns.Add(dc);
            dc = new System.Data.DataColumn("Item", typeof(string));
            dt.Columns.Add(dc);
            dc = new System.Data.DataColumn("Value", typeof(string));
            dt.Columns.Add(dc);
            return (dt);
        }
    }
}
