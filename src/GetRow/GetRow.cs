/*
 * Builds detached rows for the collectors, one property per row with the columns CategoryId,
 * ItemHeader, ItemSub, Item and Value, and turns raw management-object properties into display
 * strings. Callers take a row from getRow or addRow and add it to the table themselves. CustmCheck
 * decides from a selection table whether a section runs. The conversion helpers return an empty
 * string on failure instead of throwing, except convertToBool.
 */
using System;
using System.Data;
using SERVER;
using System.Management;

namespace GetRow
{
    public class getrow
    {
        /// <summary>
        /// Reads the property named by Item; a FileName item joins the FileName and Extension
        /// properties with a dot. A failed read stores the exception message as the value, so a
        /// missing property yields a row instead of stopping the caller's loop.
        /// </summary>
        public DataRow getRow(DataTable dt, string CategoryId, string ItemHeader,
            string ItemSub, string Item, ManagementObject Value)
        {
            DataRow dr = dt.NewRow();
            dr["CategoryId"] = CategoryId;
            dr["ItemHeader"] = ItemHeader;
            dr["ItemSub"] = ItemSub;
            dr["Item"] = Item;
            try
            {
                if (Item == "FileName")
                    dr["Value"] = Value[Item] + "." + Value["Extension"];
                else
                    dr["Value"] = Value[Item];
            }
            catch (Exception e)
            {
                dr["value"] = e.Message;
            }
            return dr;
        }
        public DataRow getRow(DataTable dt, string CategoryId, string ItemHeader,
            string ItemSub, string Item, string Value)
        {
            DataRow dr = dt.NewRow();
            dr["CategoryId"] = CategoryId;
            dr["ItemHeader"] = ItemHeader;
            dr["ItemSub"] = ItemSub;
            dr["Item"] = Item;
            try
            {
                dr["Value"] = Value;
            }
            catch (Exception e)
            {
                dr["value"] = e.Message;
            }
            return dr;
        }
        public void getcutab(DataTable cutab)
        {

        }

        /// <summary>
        /// Scans the Name column for an exact, case-sensitive match and stops at the first hit; an
        /// empty table returns false.
        /// </summary>
        public bool CustmCheck(DataTable dt, string s)
        {
            bool Flag = false;
            for (int k = 0; k <= dt.Rows.Count - 1; k++)
            {
                if (dt.Rows[k]["Name"].ToString() == s)
                {
                    Flag = true;
                    break;
                }

            }
            return Flag;
        }

        /// <summary>
        /// Returns only the last element, since each pass overwrites Result; an empty array, a null
        /// property or a non-array value yields an empty string.
        /// </summary>
        public string StringArraytoString(string item, ManagementObject Value)
        {
            String Result = string.Empty;
            try
            {
                string[] str = (string[])Value[item];
                foreach (string s in str)
                {
                    Result = s;
                }
            }
            catch (Exception e)
            {
                Result = "";
            }
            return Result;
        }

        /// <summary>
        /// Unlike getRow there is no catch, so a failure while setting a column reaches the caller.
        /// </summary>
        public DataRow addRow(DataTable dt, string CategoryId, string ItemHeader,
            string ItemSub, string Item, string Value)
        {
            DataRow dr = dt.NewRow();
            dr["CategoryId"] = CategoryId;
            dr["ItemHeader"] = ItemHeader;
            dr["ItemSub"] = ItemSub;
            dr["Item"] = Item;
            dr["Value"] = Value;
            return dr;
        }

        /// <summary>
        /// Divides by 1024 once per step of range, so range 2 turns 5242880 into 5; range 0 or less
        /// leaves the number unchanged.
        /// </summary>
        public string convertToMB(string item, ManagementObject Value, int range)
        {
            String Result;
            try
            {
                double i = System.Convert.ToDouble(Value[item]);
                for (int n = 0; n < range; n++)
                {
                    i = i / 1024;
                }
                Result = i.ToString();
            }
            catch (Exception e)
            {
                Result = "";
            }
            return Result;
        }

        /// <summary>
        /// No catch here: a value that cannot be read or converted throws to the caller.
        /// </summary>
        public bool convertToBool(string item, ManagementObject Value)
        {
            bool Res;
            Res = System.Convert.ToBoolean(Value[item]);
            return Res;
        }

        public string convertToMB(string item, long fileLength, int range)
        {
            String Result;
            try
            {
                double i = System.Convert.ToDouble(fileLength);
                for (int n = 0; n < range; n++)
                {
                    i = i / 1024;
                }
                Result = i.ToString();
            }
            catch (Exception e)
            {
                Result = "";
            }
            return Result;
        }

        /// <summary>
        /// Keeps the first 14 characters as year through seconds and drops the rest, parsing them
        /// as local time; the result uses the current culture's format. A null, shorter or
        /// unparsable value gives an empty string.
        /// </summary>
        public string convertToDate(string item, ManagementObject Value)
        {
            String Result;
            try
            {
                string x = Value[item].ToString();
                string forMatDate = x.Substring(0, 14);
                string format = "yyyyMMddHHmmss";
                Result = DateTime.ParseExact(forMatDate, format, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal).ToString();

            }
            catch (Exception e)
            {
                Result = "";
            }
            return Result;
        }
    }

}
