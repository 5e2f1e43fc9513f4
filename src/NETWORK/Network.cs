/*
 * Collects network inventory from WMI and flattens it into one DataTable of property rows.
 * getNetworkDetails runs seven sections in a fixed order: adapters, adapter configurations, POTS
 * modems, protocols, clients, connections and firewall. Each section is gated by a CustmCheck
 * lookup against the caller's cdt table, queries one WMI class (two for the firewall) and appends
 * one row per property per returned object through the getrow helper. getRow is handed the
 * ManagementObject and a property name, while addRow takes a string already formatted by
 * convertToDate, StringArraytoString or convertToMB. Exceptions inside each section's query and
 * loop are caught and dropped, so a failing section only leaves fewer rows and the next section
 * still runs.
 */
using System;
using System.Management;
using System.Net;
using System.Data;
using GetRow;
using DataTableFilelds;
namespace NETWORK
{
	/// <summary>
	/// Holds no fields: the table, the helper and every query object are created inside each call,
	/// so separate calls share no state.
	/// </summary>
	public class network
	{
		/// <summary>
		/// Builds and returns a new table for one machine. cdt decides which sections run, Mgmt is
		/// the scope for every Win32_ class and netMgmt is the scope for the two HNet_ classes.
		/// Rows appear grouped by section, then by object in the order WMI enumerates them, then by
		/// property in the order written below. For example, with only the adapter section enabled
		/// and two adapters found, the table ends with 2 × 27 = 54 rows.
		/// </summary>
		public DataTable getNetworkDetails(DataTable cdt,ManagementScope Mgmt,ManagementScope netMgmt,string systemname)
		{
			// TABLE.dTable defines the columns. This one table is passed to every getRow and
			// addRow call below, and each row they return is added to it straight away.
			TABLE mytable = new TABLE();
			DataTable dt = mytable.dTable();
			getrow gt = new getrow();
			// CustmCheck on cdt returns whether the adapter section is wanted. When it returns
			// false, no WMI query is made and the section adds nothing.
			bool exist = gt.CustmCheck(cdt,"NetworkAdapter");
			if(exist)
			{
				// The outer try covers building and running the query. If creating the searcher or
				// calling Get throws, the whole section is skipped silently and control moves on
				// to the next gate.
				try 
				{
					ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_NetworkAdapter");
					ManagementObjectSearcher search = new ManagementObjectSearcher(Mgmt,query);
					ManagementObjectCollection queryCollection = search.Get();
					// The inner try wraps the whole loop, not each object. An exception on any
					// object stops the section at that point, but rows already added stay in dt
					// and are returned.
					try
					{
						foreach (ManagementObject mo in queryCollection)
						{
							string installdate;
							string lastreset;
							DataRow drw;
							
							// Each adapter is keyed by its Caption, read again for every row. A
							// null Caption makes ToString throw, and the inner catch turns that
							// into the end of this section. Every row carries the category
							// "Network", the label "NetworkAdapter", that key and the property
							// name.
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"AdapterType",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"AdapterTypeID",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"Availability",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"Caption",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"ConfigManagerErrorCode",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"ConfigManagerUserConfig",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"CreationClassName",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"Description",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"DeviceID",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"GUID",mo);
							dt.Rows.Add(drw);
							// Date-valued properties are first turned into text by convertToDate.
							// The result then goes through addRow, which stores the given string
							// instead of reading from the ManagementObject.
							installdate = gt.convertToDate("InstallDate",mo);
							drw = gt.addRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"InstallDate",installdate);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"MACAddress",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"Manufacturer",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"MaxNumberControlled",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"MaxSpeed",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"Name",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"NetConnectionID",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"NetConnectionStatus",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"NetEnabled",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"NetworkAddresses[]",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"PhysicalAdapter",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"ProductName",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"ServiceName",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"Status",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"SystemCreationClassName",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"SystemName",mo);
							dt.Rows.Add(drw);
							// TimeOfLastReset takes the same convertToDate and addRow path as
							// InstallDate. It is the 27th and last row written for each adapter.
							lastreset = gt.convertToDate("TimeOfLastReset",mo);
							drw = gt.addRow(dt,"Network","NetworkAdapter",mo["Caption"].ToString(),"TimeOfLastReset",lastreset);
							dt.Rows.Add(drw);				
						}
					}
					catch(Exception )
					{
					}
				}
				catch(Exception )
				{
				}
			}
			exist = false;
			// Second gate. Configurations are queried through the same Mgmt scope as adapters, but
			// each of their rows is keyed by Description instead of Caption.
			exist = gt.CustmCheck(cdt,"NetworkAdapterConfiguration");
			if(exist)
			{
				try 
				{
					ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_NetworkAdapterConfiguration");
					ManagementObjectSearcher search = new ManagementObjectSearcher(Mgmt,query);
					ManagementObjectCollection queryCollection = search.Get();
					try
					{
						foreach (ManagementObject mo in queryCollection)
						{
							string ipenable;
							// IPEnabled is read up front because it decides further down whether
							// an IPAddress row is written. A missing property or null value makes
							// the read or ToString throw. That case is stored as "False", so the
							// adapter's other rows are still written.
							try
							{
								ipenable = mo["IPEnabled"].ToString();
							}
							catch(Exception)
							{
								ipenable = "False";
							}
							string dhcpExpires;
							string dhcpObtain;
							string searchOrder;
							string ForwardBufferMemory;
							string ipaddress;
							string IPSecPermitTCPPorts;
							string IPSecPermitUDPPorts;
							string IPSubnet;
							string defaultIPGateway;

							DataRow drw;
							// Rows here use Description as the key. If two configurations share a
							// description, their rows carry identical keys and can only be told
							// apart by their position in dt.
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"ArpAlwaysSourceRoute",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"ArpUseEtherSNAP",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"Caption",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DatabasePath",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DeadGWDetectEnabled",mo);
							dt.Rows.Add(drw);
							// Array-valued properties are flattened into one string by
							// StringArraytoString before storage.
							defaultIPGateway = gt.StringArraytoString("DefaultIPGateway",mo);
							drw = gt.addRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DefaultIPGateway",defaultIPGateway);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"Description",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DefaultTOS",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DefaultTTL",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DHCPEnabled",mo);
							dt.Rows.Add(drw);
							// Both DHCP lease times go through convertToDate. Each converted
							// string is then stored with addRow.
							dhcpExpires = gt.convertToDate("DHCPLeaseExpires",mo);
							drw = gt.addRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DHCPLeaseExpires",dhcpExpires);
							dt.Rows.Add(drw);
							dhcpObtain = gt.convertToDate("DHCPLeaseObtained",mo);
							drw = gt.addRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DHCPLeaseObtained",dhcpObtain);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DHCPServer",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DNSDomain",mo);
							dt.Rows.Add(drw);
							// searchOrder is stored right after it is computed. The later
							// reassignment for the DNS server list does not change this row,
							// because addRow has already received this string.
							searchOrder = gt.StringArraytoString("DNSDomainSuffixSearchOrder",mo);
							drw = gt.addRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DNSDomainSuffixSearchOrder",searchOrder);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DNSEnabledForWINSResolution",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DNSHostName",mo);
							dt.Rows.Add(drw);
							// searchOrder also holds the server search order text.
							searchOrder = gt.StringArraytoString("DNSServerSearchOrder",mo);
							drw = gt.addRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DNSServerSearchOrder",searchOrder);
							dt.Rows.Add(drw);
							// convertToMB is called with 0 as its third argument, and " KB" is
							// appended to whatever text it returns. If it returned "64", the
							// stored value would be "64 KB".
							ForwardBufferMemory = gt.convertToMB("ForwardBufferMemory",mo,0) +" KB" ;
							drw = gt.addRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"ForwardBufferMemory",ForwardBufferMemory);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"DomainDNSRegistrationEnabled",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"FullDNSRegistrationEnabled",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IGMPLevel",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"Index",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"InterfaceIndex",mo);
							dt.Rows.Add(drw);
							// The comparison is against the exact text "True", which is what a
							// boolean true gives from ToString. When it holds, the configuration
							// gets 55 rows. Otherwise, including the fallback "False" case, it
							// gets 54 rows and no IPAddress row.
							if(ipenable=="True")
							{
								// The address is read from this adapter's own list, whose first
								// entry is its IPv4 address.
								string[] alladdress = (string[])mo["IPAddress"];
								// Only the first array entry is stored; later entries are dropped.
								// A null array throws when indexed, and so does an empty one.
								// Either way the inner catch ends the section with the rows added
								// so far.
								ipaddress = alladdress[0];
								drw = gt.addRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IPAddress",ipaddress);
								dt.Rows.Add(drw);
							}
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IPConnectionMetric",mo);
							dt.Rows.Add(drw);
							// The raw IPEnabled row is always written through getRow, separately
							// from the ipenable string used above.
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IPEnabled",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IPFilterSecurityEnabled",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IPPortSecurityEnabled",mo);
							dt.Rows.Add(drw);
							// Each port list is flattened to a single string before storage. The
							// same applies to IPSubnet just below.
							IPSecPermitTCPPorts = gt.StringArraytoString("IPSecPermitTCPPorts",mo);
							drw = gt.addRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IPSecPermitTCPPorts",IPSecPermitTCPPorts);
							dt.Rows.Add(drw);
							IPSecPermitUDPPorts = gt.StringArraytoString("IPSecPermitUDPPorts",mo);
							drw = gt.addRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IPSecPermitUDPPorts",IPSecPermitUDPPorts);
							dt.Rows.Add(drw);
							IPSubnet = gt.StringArraytoString("IPSubnet",mo);
							drw = gt.addRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IPSubnet",IPSubnet);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IPUseZeroBroadcast",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IPXAddress",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IPXEnabled",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IPXFrameType",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"IPXVirtualNetNumber",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"KeepAliveInterval",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"KeepAliveTime",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"MACAddress",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"NumForwardPackets",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"PMTUBHDetectEnabled",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"TcpipNetbiosOptions",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"TcpMaxConnectRetransmissions",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"TcpMaxDataRetransmissions",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"TcpNumConnections",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"TcpUseRFC1122UrgentPointer",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"TcpWindowSize",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"WINSEnableLMHostsLookup",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"WINSHostLookupFile",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"WINSPrimaryServer",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"WINSScopeID",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"WINSSecondaryServer",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"ServiceName",mo);
							dt.Rows.Add(drw);
							// SettingID closes the row block for each configuration. The next
							// configuration then starts again with ArpAlwaysSourceRoute.
							drw = gt.getRow(dt,"Network","NetworkAdapterConfiguration",mo["Description"].ToString(),"SettingID",mo);
							dt.Rows.Add(drw);
							
						}
					}
					catch(Exception)
					{
					}
				}
				catch(Exception)
				{
				}
			}
			exist = false;
			// Third gate, for POTS modems. Like the first two sections, it queries through the
			// Mgmt scope.
			exist = gt.CustmCheck(cdt,"POTSModem");
			if(exist)
			{
				try 
				{
					ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_POTSModem");
					ManagementObjectSearcher search = new ManagementObjectSearcher(Mgmt,query);
					ManagementObjectCollection queryCollection = search.Get();
					try
					{
						foreach (ManagementObject mo in queryCollection)
						{
							DataRow drw;
							// Every modem uses the fixed key "POTSModem" instead of a property
							// value, so no key property is read and converted here. With two
							// modems, all 40 rows share that key, and only their order separates
							// the first modem's 20 from the second's.
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","AnswerMode",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","AttachedTo",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","Availability",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","Caption",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","CountrySelected",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","CreationClassName",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","Description",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","DeviceID",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","DeviceLoader",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","DeviceType",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","Index",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","Model",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","ModemInfSection",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","Name",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","ProviderName",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","Pulse",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","Status",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","SystemCreationClassName",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","SystemName",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","POTSModem","POTSModem","Terminator",mo);
							dt.Rows.Add(drw);
						}
					}
					catch(Exception)
					{
					}
				}
				catch(Exception)
				{
				}
			}
			exist = false;
			// The gate string passed to CustmCheck is "NetworlProtocol". The class queried is
			// Win32_NetworkProtocol, and the rows are labelled "NetworkProtocol".
			exist = gt.CustmCheck(cdt,"NetworlProtocol");
			if(exist)
			{
				try 
				{
					ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_NetworkProtocol");
					ManagementObjectSearcher search = new ManagementObjectSearcher(Mgmt,query);
					ManagementObjectCollection queryCollection = search.Get();
					try
					{
						foreach (ManagementObject mo in queryCollection)
						{
							DataRow drw;
							// Protocols are keyed by Name, so a null Name ends the section through
							// the inner catch. Each protocol yields 22 rows. InstallDate is passed
							// raw to getRow here instead of going through convertToDate as in the
							// adapter section.
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"Caption",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"ConnectionlessService",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"Description",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"GuaranteesDelivery",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"GuaranteesSequencing",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"InstallDate",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"MaximumAddressSize",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"MaximumMessageSize",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"MessageOriented",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"MinimumAddressSize",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"Name",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"PseudoStreamOriented",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"Status",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"SupportsBroadcasting",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"SupportsConnectData",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"SupportsDisconnectData",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"SupportsEncryption",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"SupportsExpeditedData",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"SupportsGracefulClosing",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"SupportsGuaranteedBandwidth",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"SupportsMulticasting",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkProtocol",mo["Name"].ToString(),"SupportsQualityofService",mo);
							dt.Rows.Add(drw);
						}
					}
					catch(Exception)
					{
					}
				}
				catch(Exception)
				{
				}
			}
			exist = false;
			// Fifth gate, for network clients. It follows the same query, loop and catch layout as
			// the sections above.
			exist = gt.CustmCheck(cdt,"NetworkClient");
			if(exist)
			{
				try 
				{
					ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_NetworkClient");
					ManagementObjectSearcher search = new ManagementObjectSearcher(Mgmt,query);
					ManagementObjectCollection queryCollection = search.Get();
					try
					{
						foreach (ManagementObject mo in queryCollection)
						{
							DataRow drw;
							// Clients are keyed by Name and give 6 rows each. As with protocols,
							// InstallDate is read through getRow without a date conversion.
							drw = gt.getRow(dt,"Network","NetworkClient",mo["Name"].ToString(),"Caption",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkClient",mo["Name"].ToString(),"Description",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkClient",mo["Name"].ToString(),"InstallDate",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkClient",mo["Name"].ToString(),"Manufacturer",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkClient",mo["Name"].ToString(),"Name",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkClient",mo["Name"].ToString(),"Status",mo);
							dt.Rows.Add(drw);
						}
					}
					catch(Exception)
					{
					}
				}
				catch(Exception)
				{
				}
			}
			exist = false;
			// Sixth gate, for network connections, also queried through Mgmt.
			exist = gt.CustmCheck(cdt,"NetworkConnection");
			if(exist)
			{
				try 
				{
					ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_NetworkConnection");
					ManagementObjectSearcher search = new ManagementObjectSearcher(Mgmt,query);
					ManagementObjectCollection queryCollection = search.Get();
					try
					{
						foreach (ManagementObject mo in queryCollection)
						{
							DataRow drw;
							// Like the modem section, connections use a fixed key,
							// "NetworkConnection", so the 12 rows of one connection share a key
							// with those of every other connection. Their order in dt is the only
							// thing that separates them.
							drw = gt.getRow(dt,"Network","NetworkConnection","NetworkConnection","AccessMask[]",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkConnection","NetworkConnection","Caption",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkConnection","NetworkConnection","ConnectionType",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkConnection","NetworkConnection","Description",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkConnection","NetworkConnection","InstallDate",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkConnection","NetworkConnection","LocalName",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkConnection","NetworkConnection","Name",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkConnection","NetworkConnection","ProviderName",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkConnection","NetworkConnection","RemoteName",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkConnection","NetworkConnection","ResourceType",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkConnection","NetworkConnection","Status",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","NetworkConnection","NetworkConnection","UserName",mo);
							dt.Rows.Add(drw);
						}
					}
					catch(Exception)
					{
					}
				}
				catch(Exception)
				{
				}
			}
			exist = false;

			// The firewall gate covers two queries. Both run against netMgmt instead of Mgmt, so
			// these classes come from whatever namespace the caller connected that scope to. If
			// netMgmt cannot serve them, only these two queries fail.
			exist = gt.CustmCheck(cdt,"FirewallSettings");
			if(exist)
			{
				try 
				{
					ObjectQuery query = new ObjectQuery("SELECT * FROM HNet_ConnectionProperties");
					ManagementObjectSearcher search = new ManagementObjectSearcher(netMgmt,query);
					ManagementObjectCollection queryCollection = search.Get();
					try
					{
						foreach (ManagementObject mo in queryCollection)
						{
							DataRow drw;
							// Connection properties are keyed by each object's Connection value
							// and labelled "Firewall". Each object yields 6 rows.
							drw = gt.getRow(dt,"Network","Firewall",mo["Connection"].ToString(),"Connection",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","Firewall",mo["Connection"].ToString(),"IsBridge",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","Firewall",mo["Connection"].ToString(),"IsBridgeMember",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","Firewall",mo["Connection"].ToString(),"IsFirewalled",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","Firewall",mo["Connection"].ToString(),"IsIcsPrivate",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","Firewall",mo["Connection"].ToString(),"IsIcsPublic",mo);
							dt.Rows.Add(drw);
						}
					}
					catch(Exception)
					{
					}
				}
				catch(Exception)
				{
				}
				// The ICMP settings query has its own pair of try blocks. A failure in the
				// connection-properties query above therefore does not stop this one from running.
				try 
				{
					ObjectQuery query = new ObjectQuery("SELECT * FROM HNet_FwIcmpSettings");
					ManagementObjectSearcher search = new ManagementObjectSearcher(netMgmt,query);
					ManagementObjectCollection queryCollection = search.Get();
					try
					{
						foreach (ManagementObject mo in queryCollection)
						{
							DataRow drw;
							// ICMP settings are labelled "FirewallSetting", which differs from the
							// "Firewall" label used above. They are keyed by Name and give 10 rows
							// per settings object.
							drw = gt.getRow(dt,"Network","FirewallSetting",mo["Name"].ToString(),"AllowInboundEchoRequest",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","FirewallSetting",mo["Name"].ToString(),"AllowInboundMaskRequest",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","FirewallSetting",mo["Name"].ToString(),"AllowInboundRouterRequest",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","FirewallSetting",mo["Name"].ToString(),"AllowOutboundDestinationUnreachable",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","FirewallSetting",mo["Name"].ToString(),"AllowOutboundParameterProblem",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","FirewallSetting",mo["Name"].ToString(),"AllowInboundTimestampRequest",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","FirewallSetting",mo["Name"].ToString(),"AllowOutboundSourceQuench",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","FirewallSetting",mo["Name"].ToString(),"AllowOutboundTimeExceeded",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","FirewallSetting",mo["Name"].ToString(),"AllowRedirect",mo);
							dt.Rows.Add(drw);
							drw = gt.getRow(dt,"Network","FirewallSetting",mo["Name"].ToString(),"Name",mo);
							dt.Rows.Add(drw);
						}
					}
					catch(Exception)
					{
					}
				}
				catch(Exception)
				{
				}
			}
			// This line is reached once all seven gates have been checked, whichever sections
			// failed inside their try blocks. An empty table means that no enabled section
			// produced rows; it does not signal an error.
			return dt;
		}
	}
}
