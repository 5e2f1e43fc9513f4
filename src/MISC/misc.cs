/*
 * Reads battery, portable battery, fan, local time, time zone and UTC time data through WMI on the
 * caller's scope and flattens it into one table. Each row is keyed by category, header, sub-item
 * and item. Each group runs only when CustmCheck approves its name against cdt. Every WMI class is
 * read in its own try block, so one failing query leaves the rows already added by the others in
 * place. Rows are appended in the order the sections and properties appear.
 */
using System;
using System.Data;
using System.Management;
namespace MISC
{
	public class misc
	{
		/// <summary>
		/// Each call starts from a new table returned by dTable, so separate calls never share
		/// rows. cdt is only passed to CustmCheck, and Mgmt is only passed to the searchers. When
		/// no group passes its check, the table comes back with no rows.
		/// </summary>
		public DataTable getMiscDetails(System.Data.DataTable cdt, System.Management.ManagementScope Mgmt)
		{
			DataTableFilelds.TABLE tableField = new DataTableFilelds.TABLE();
			// The rows built by hand below set CategoryId, ItemHeader, ItemSub, Item and Value, so
			// the table returned by dTable has to contain those columns.
			System.Data.DataTable tmdt = tableField.dTable();
			GetRow.getrow getrow = new GetRow.getrow();
			// This flag gates both battery classes below. The battery rows carry the same text in
			// their ItemHeader.
			bool PowerManagementcheck = getrow.CustmCheck(cdt, "PowerManagement");
			if (PowerManagementcheck == true)
			{
				try
				{
					// Battery Status Information
					ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_Battery");
					// Every query runs against the caller's scope Mgmt, so the machine that is
					// read depends on how that scope was built.
					ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, query);
					ManagementObjectCollection collection = searcher.Get();
					// The outer try catches failures from the query and from Get. This inner try
					// catches failures raised while the collection is being enumerated. By default
					// the searcher hands results back as they arrive, so an error can surface
					// partway through the loop.
					try
					{
						// Each battery instance yields nine rows, so two batteries give eighteen
						// rows in this block.
						foreach (ManagementObject queryObj in collection)
						{
							System.Data.DataRow tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "Battery", "Name", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "Battery", "Caption", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "Battery", "BatteryRechargeTime", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "Battery", "Availability", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "Battery", "FullChargeCapacity", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "Battery", "EstimatedRunTime", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "Battery", "InstallDate", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "Battery", "FullChargeCapacity", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "Battery", "ExpectedBatteryLife", queryObj);
							tmdt.Rows.Add(tmrn);
						}
					}
					catch (Exception ex)
					{
						// Unlike the other blocks, an enumeration error here is shown in a message
						// box and adds no row. Rows added before the failure stay in the table.
						System.Windows.Forms.MessageBox.Show(ex.Message);
					}

				}
				catch (Exception ex)
				{
					// A query failure becomes a single row whose Item and Value both hold the
					// exception message. It is filed under the same category, header and sub-item
					// the data rows would have used.
					System.Data.DataRow tmrn = tmdt.NewRow();
					tmrn["CategoryId"] = "MISC";
					tmrn["ItemHeader"] = "PowerManagement";
					tmrn["ItemSub"] = "Battery";
					tmrn["Item"] = ex.Message;
					tmrn["Value"] = ex.Message;
					tmdt.Rows.Add(tmrn);
				}
				try
				{
					// Battery Status Information
					ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_PortableBattery");
					ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, query);
					ManagementObjectCollection collection = searcher.Get();
					try
					{
						// Errors here and from the query above are recorded as an error row, as the
						// other sections do.
						foreach (ManagementObject queryObj in collection)
						{
							// Each portable battery instance yields twelve rows under the sub-item
							// PortableBattery.
							System.Data.DataRow tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "PortableBattery", "Name", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "PortableBattery", "Caption", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "PortableBattery", "BatteryRechargeTime", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "PortableBattery", "DesignVoltage", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "PortableBattery", "EstimatedChargeRemaining", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "PortableBattery", "EstimatedRunTime", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "PortableBattery", "ExpectedBatteryLife", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "PortableBattery", "FullChargeCapacity", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "PortableBattery", "MaxRechargeTime", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "PortableBattery", "Manufacturer", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "PortableBattery", "TimeOnBattery", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "PowerManagement", "PortableBattery", "TimeToFullCharge", queryObj);
							tmdt.Rows.Add(tmrn);
						}
					}
					catch (Exception ex)
					{
						// addRow takes the four keys plus item and value text, here both set to
						// the message. Its result is passed to Rows.Add, so adding the row to the
						// table is done here.
						tmdt.Rows.Add(getrow.addRow(tmdt, "MISC", "PowerManagement", "PortableBattery", ex.Message, ex.Message));
					}

				}
				catch (Exception ex)
				{
					tmdt.Rows.Add(getrow.addRow(tmdt, "MISC", "PowerManagement", "PortableBattery", ex.Message, ex.Message));
				}
			}
			// Cooling is checked independently of power management, so a false check for one group
			// does not skip the other.
			bool CoolingDevicescheck = getrow.CustmCheck(cdt, "CoolingDevices");
			if (CoolingDevicescheck == true)
			{
				try
				{
					// Fan Status Information
					ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_Fan");
					ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, query);
					ManagementObjectCollection collection = searcher.Get();
					try
					{
						// Enumeration errors, like a query error in the outer catch, add an error row
						// after the fans read so far.
						foreach (ManagementObject queryObj in collection)
						{
							// Each fan yields seven rows. If WMI reports no fans, the loop adds
							// neither data rows nor an error row.
							DataRow dtr = getrow.getRow(tmdt, "MISC", "CoolingDevices", "Fan", "Name", queryObj);
							tmdt.Rows.Add(dtr);
							dtr = getrow.getRow(tmdt, "MISC", "CoolingDevices", "Fan", "SystemName", queryObj);
							tmdt.Rows.Add(dtr);
							dtr = getrow.getRow(tmdt, "MISC", "CoolingDevices", "Fan", "DesiredSpeed", queryObj);
							tmdt.Rows.Add(dtr);
							dtr = getrow.getRow(tmdt, "MISC", "CoolingDevices", "Fan", "DeviceID", queryObj);
							tmdt.Rows.Add(dtr);
							dtr = getrow.getRow(tmdt, "MISC", "CoolingDevices", "Fan", "ActiveCooling", queryObj);
							tmdt.Rows.Add(dtr);
							dtr = getrow.getRow(tmdt, "MISC", "CoolingDevices", "Fan", "Status", queryObj);
							tmdt.Rows.Add(dtr);
							dtr = getrow.getRow(tmdt, "MISC", "CoolingDevices", "Fan", "VariableSpeed", queryObj);
							tmdt.Rows.Add(dtr);
						}
					}
					catch (Exception ex)
					{
						tmdt.Rows.Add(getrow.addRow(tmdt, "MISC", "CoolingDevices", "Fan", ex.Message, ex.Message));
					}

				}
				catch (Exception ex)
				{
					// Same error-row layout as the battery query failure, filed under
					// CoolingDevices and Fan.
					System.Data.DataRow tmrn = tmdt.NewRow();
					tmrn["CategoryId"] = "MISC";
					tmrn["ItemHeader"] = "CoolingDevices";
					tmrn["ItemSub"] = "Fan";
					tmrn["Item"] = ex.Message;
					tmrn["Value"] = ex.Message;
					tmdt.Rows.Add(tmrn);
				}
			}
			// The check uses the name Regional, while every row in this group is filed under the
			// ItemHeader Region.
			bool Regionalcheck = getrow.CustmCheck(cdt, "Regional");
			if (Regionalcheck == true)
			{
				try
				{
					// Regional Status Information
					ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_LocalTime");
					ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, query);
					ManagementObjectCollection collection = searcher.Get();
					try
					{
						foreach (ManagementObject queryObj in collection)
						{
							// A combined time row is built by hand before the per-field rows. Each
							// local time instance therefore contributes Time first, then Hour,
							// Minute and Second.
							System.Data.DataRow tmrn = tmdt.NewRow();
							tmrn["CategoryId"] = "MISC";
							tmrn["ItemHeader"] = "Region";
							tmrn["ItemSub"] = "Time";
							tmrn["Item"] = "Time";
							try
							{
								// Concatenation turns the WMI values into text without padding, so
								// Hour 9, Minute 5 and Second 7 give 9:5:7. A null value leaves an
								// empty segment, while an unknown property name throws and is
								// caught below.
								tmrn["Value"] = queryObj["Hour"] + ":" + queryObj["Minute"] + ":" + queryObj["Second"];
							}
							catch (Exception ex)
							{
								// On failure the row is still added, carrying the exception
								// message as its value.
								tmrn["value"] = ex.Message;
							}
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "Time", "Hour", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "Time", "Minute", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "Time", "Second", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = tmdt.NewRow();
							tmrn["CategoryId"] = "MISC";
							tmrn["ItemHeader"] = "Region";
							tmrn["ItemSub"] = "Time";
							tmrn["Item"] = "Date";
							try
							{
								// Same pattern as the time row, joining day, month and year with
								// colons in that order. For example, day 3 and month 4 give a
								// value starting with 3:4:.
								tmrn["Value"] = queryObj["Day"] + ":" + queryObj["Month"] + ":" + queryObj["Year"];
							}
							catch (Exception ex)
							{
								tmrn["value"] = ex.Message;
							}
							// The combined Date row precedes its own per-field rows, mirroring the
							// Time row above.
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "Time", "Day", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "Time", "DayOfWeek", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "Time", "WeekInMonth", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "Time", "Month", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "Time", "Quarter", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "Time", "Year", queryObj);
							tmdt.Rows.Add(tmrn);
						}
					}
					catch (Exception ex)
					{
					}
				}
				catch (Exception ex)
				{
					System.Data.DataRow tmrn = tmdt.NewRow();
					tmrn["CategoryId"] = "MISC";
					tmrn["ItemHeader"] = "Region";
					tmrn["ItemSub"] = "Time";
					tmrn["Item"] = ex.Message;
					tmrn["Value"] = ex.Message;
					tmdt.Rows.Add(tmrn);
				}
				// Time zone and UTC time are queried after local time, each in its own try block
				// with its own error row, so a failure in one still lets the next run.
				try
				{
					// Regional Status Information
					ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_TimeZone");
					ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, query);
					ManagementObjectCollection collection = searcher.Get();
					try
					{
						foreach (ManagementObject queryObj in collection)
						{
							// Each time zone instance yields five rows under the sub-item
							// TimeZone.
							System.Data.DataRow tmrn = getrow.getRow(tmdt, "MISC", "Region", "TimeZone", "Bias", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "TimeZone", "Caption", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "TimeZone", "DaylightBias", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "TimeZone", "DaylightName", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "TimeZone", "StandardYear", queryObj);
							tmdt.Rows.Add(tmrn);
						}
					}
					catch (Exception ex)
					{
					}
				}
				catch (Exception ex)
				{
					System.Data.DataRow tmrn = tmdt.NewRow();
					tmrn["CategoryId"] = "MISC";
					tmrn["ItemHeader"] = "Region";
					tmrn["ItemSub"] = "TimeZone";
					tmrn["Item"] = ex.Message;
					tmrn["Value"] = ex.Message;
					tmdt.Rows.Add(tmrn);
				}
				try
				{
					// Regional Status Information
					ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_UTCTime");
					ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, query);
					ManagementObjectCollection collection = searcher.Get();
					try
					{
						foreach (ManagementObject queryObj in collection)
						{
							// Each UTC time instance yields nine rows, in the order of this block
							// rather than the order used for local time, and with no combined time
							// or date row.
							System.Data.DataRow tmrn = getrow.getRow(tmdt, "MISC", "Region", "UTCTime", "Day", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "UTCTime", "DayOfWeek", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "UTCTime", "Hour", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "UTCTime", "Minute", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "UTCTime", "Month", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "UTCTime", "Quarter", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "UTCTime", "Second", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "UTCTime", "WeekInMonth", queryObj);
							tmdt.Rows.Add(tmrn);
							tmrn = getrow.getRow(tmdt, "MISC", "Region", "UTCTime", "Year", queryObj);
							tmdt.Rows.Add(tmrn);
						}
					}
					catch (Exception ex)
					{
					}
				}
				catch (Exception ex)
				{
					System.Data.DataRow tmrn = tmdt.NewRow();
					tmrn["CategoryId"] = "MISC";
					tmrn["ItemHeader"] = "Region";
					tmrn["ItemSub"] = "UTCTime";
					tmrn["Item"] = ex.Message;
					tmrn["Value"] = ex.Message;
					tmdt.Rows.Add(tmrn);
				}
			}
			// The table holds rows only for the groups that passed their check, in group order:
			// power, cooling, then region.
			return tmdt;
		}
	}
}
