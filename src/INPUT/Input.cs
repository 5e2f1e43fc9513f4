/*
 * Gathers keyboard and pointing-device properties from the given management scope into a fresh
 * result table, one row per property, with CategoryId InPut and both ItemHeader and ItemSub set to
 * the device kind. Each section checks the selection table through CustmCheck, runs one WMI query
 * and turns each returned object into a fixed list of rows via getrow. Property read failures
 * become row values inside getRow, and date fields go through convertToDate. Failures of the query
 * or its enumeration are caught in two nested layers that each append a single error row.
 */
using System;
using System.Management;
using System.Data;
using GetRow;
using SERVER;
using DataTableFilelds;

namespace INPUT
{
    public class input
    {
        /// <summary>
        /// Each category runs only when cdt names it, and a failing query leaves an error row in
        /// that category without affecting the other.
        /// </summary>
        public DataTable getInputDetails(DataTable cdt, ManagementScope Mgmt)
        {
            // The rows built by getrow come from this table, so its columns must include the five
            // that getRow and addRow write.
            TABLE dtable = new TABLE();
            DataTable dt = dtable.dTable();
            getrow gr = new getrow();

            #region 'For Keyboard'

            bool Flag = gr.CustmCheck(cdt, "Keyboard");
            if (Flag == true)
            {
                // The outer try catches failures while building the searcher or running the query,
                // for example an unreachable scope. It adds one error row with the message as both
                // Item and Value.
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_Keyboard");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    ManagementObjectCollection collection = searcher.Get();

                    // The inner try catches errors raised while enumerating results. Rows already
                    // added for earlier objects stay, and one error row follows them.
                    try
                    {

                        // Eight rows per keyboard, all with the same ItemSub, so with several
                        // keyboards the rows of different devices are told apart only by their
                        // order.
                        foreach (ManagementObject mo in collection)
                        {
                            DataRow dr = gr.getRow(dt, "InPut", "Keyboard", "Keyboard", "Caption", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Keyboard", "Keyboard", "Description", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Keyboard", "Keyboard", "DeviceID", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Keyboard", "Keyboard", "Layout", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Keyboard", "Keyboard", "NumberOfFunctionKeys", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Keyboard", "Keyboard", "Status", mo);
                            dt.Rows.Add(dr);
                            // InstallDate is formatted before it goes through addRow; an empty
                            // Value means the property was null or not a parsable datetime.
                            string InstallDate = gr.convertToDate("InstallDate", mo);
                            dr = gr.addRow(dt, "InPut", "Keyboard", "Keyboard", "InstallDate", InstallDate);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Keyboard", "Keyboard", "IsLocked", mo);
                            dt.Rows.Add(dr);
                        }

                    }
                    catch (Exception e)
                    {
                        dt.Rows.Add(gr.addRow(dt, "InPut", "Keyboard", "Keyboard", e.Message, e.Message));
                    }
                }
                catch (Exception ex)
                {
                    dt.Rows.Add(gr.addRow(dt, "InPut", "Keyboard", "Keyboard", ex.Message, ex.Message));
                }
            }
            #endregion

            #region 'For Mouse'

            // Flag is reused, so this section runs whether or not the keyboard section did.
            Flag = gr.CustmCheck(cdt, "Mouse");
            if (Flag == true)
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_PointingDevice");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    ManagementObjectCollection collection = searcher.Get();

                    try
                    {

                        // Eleven rows per pointing device in a fixed order. None of these
                        // properties goes through a date or size conversion.
                        foreach (ManagementObject mo in collection)
                        {
                            DataRow dr = gr.getRow(dt, "InPut", "Mouse", "Mouse", "Name", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Mouse", "Mouse", "NumberOfButtons", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Mouse", "Mouse", "DeviceID", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Mouse", "Mouse", "Layout", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Mouse", "Mouse", "HardwareType", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Mouse", "Mouse", "Manufacturer", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Mouse", "Mouse", "DeviceInterface", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Mouse", "Mouse", "PointingType", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Mouse", "Mouse", "Resolution", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Mouse", "Mouse", "SampleRate", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "InPut", "Mouse", "Mouse", "Status", mo);
                            dt.Rows.Add(dr);
                        }

                    }
                    catch (Exception e)
                    {
                        dt.Rows.Add(gr.addRow(dt, "InPut", "Mouse", "Mouse", e.Message, e.Message));
                    }
                }
                catch (Exception ex)
                {
                    dt.Rows.Add(gr.addRow(dt, "InPut", "Mouse", "Mouse", ex.Message, ex.Message));
                }
            }

            #endregion
            // If neither section was selected, the table is returned with no rows.
            return dt;
        }

    }
}
