// Stand-in for WMI (System.Management) on machines that have no WMI. It is not Microsoft's code:
// it holds only the members SystemInfo calls, written from those callers, and answers WQL from a
// repository folder instead of a live machine.
//
// The repository is the folder named by the environment variable WMI_REPOSITORY, or the folder
// "wmi" beside the executable. It holds one DataSet XML file per machine: localhost.xml for a scope
// without a machine name, NAME.xml for \\NAME\root\... (case-insensitive). In a file each WMI class
// is a table, each instance a row and each property a column; class names tell the namespaces
// apart. A value written {a,b} is an array, an empty value is null. A column "Method.Param" holds
// an out-parameter that InvokeMethod(Method) returns. A table "Credentials" with the columns User
// and Password makes the machine refuse any other user name and password.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Management
{
    public enum AuthenticationLevel
    {
        Default = 0,
        PacketPrivacy = 6
    }

    public class ConnectionOptions
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public AuthenticationLevel Authentication { get; set; }
    }

    public class InvokeMethodOptions
    {
    }

    public class ObjectReadyEventArgs : EventArgs
    {
    }

    public delegate void ObjectReadyEventHandler(object sender, ObjectReadyEventArgs e);

    public class ManagementOperationObserver
    {
        public event ObjectReadyEventHandler ObjectReady;
    }

    public class ManagementScope
    {
        private readonly string machine = "localhost";
        private readonly ConnectionOptions options;

        public ManagementScope() : this(@"\root\cimv2")
        {
        }

        public ManagementScope(string path) : this(path, null)
        {
        }

        /// <summary>
        /// Only a path that starts with \\NAME names another machine; "." and a path without a
        /// machine, such as \root\cimv2 or root\directory\LDAP, are this machine.
        /// </summary>
        public ManagementScope(string path, ConnectionOptions options)
        {
            if (path.StartsWith(@"\\"))
            {
                string name = path.Substring(2).Split('\\')[0];
                if (name.Length != 0 && name != ".")
                {
                    machine = name;
                }
            }
            this.options = options;
        }

        /// <summary>
        /// Reads the machine's repository file, as a connection would: no file is an unreachable
        /// machine, and credentials the file does not name are refused.
        /// </summary>
        internal DataSet Connect()
        {
            string folder = Environment.GetEnvironmentVariable("WMI_REPOSITORY");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wmi");
            }
            string file = null;
            if (Directory.Exists(folder))
            {
                foreach (string candidate in Directory.GetFiles(folder, "*.xml"))
                {
                    if (string.Equals(Path.GetFileNameWithoutExtension(candidate), machine, StringComparison.OrdinalIgnoreCase))
                    {
                        file = candidate;
                    }
                }
            }
            if (file == null)
            {
                throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
            }
            DataSet repository = new DataSet();
            repository.ReadXml(file);
            DataTable credentials = repository.Tables["Credentials"];
            if (options != null && credentials != null && credentials.Rows.Count > 0)
            {
                DataRow allowed = credentials.Rows[0];
                if (!string.Equals(allowed["User"].ToString(), options.Username ?? "", StringComparison.OrdinalIgnoreCase)
                    || allowed["Password"].ToString() != (options.Password ?? ""))
                {
                    throw new UnauthorizedAccessException("Access is denied. (Exception from HRESULT: 0x80070005 (E_ACCESSDENIED))");
                }
            }
            return repository;
        }
    }

    public class ObjectQuery
    {
        internal readonly string QueryString;

        public ObjectQuery(string query)
        {
            QueryString = query;
        }
    }

    public class SelectQuery : ObjectQuery
    {
        public SelectQuery(string queryString) : base(queryString)
        {
        }

        public SelectQuery(string className, string condition)
            : base("SELECT * FROM " + className + (string.IsNullOrEmpty(condition) ? "" : " WHERE " + condition))
        {
        }
    }

    public class ManagementObjectSearcher
    {
        private static readonly Regex Select = new Regex(@"^\s*SELECT\s+(?<props>.+?)\s+FROM\s+(?<class>\w+)(?:\s+WHERE\s+(?<where>.*?))?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Condition = new Regex(@"\G\s*(?<name>\w+)\s*=\s*(?:'(?<text>(?:[^'\\]|\\.)*)'|""(?<text>(?:[^""\\]|\\.)*)""|(?<text>[^\s'""]+))\s*(?:AND\b|$)", RegexOptions.IgnoreCase);

        private readonly ManagementScope scope;
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        public ManagementObjectSearcher(string scope, string queryString)
            : this(new ManagementScope(scope), new ObjectQuery(queryString))
        {
        }

        /// <summary>
        /// Runs SELECT * | prop, prop FROM Class [WHERE a = 'x' [AND b = 'y' ...]]. Names are
        /// case-insensitive and values are compared as text without case, as WQL does.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            Match select = Select.Match(query.QueryString);
            if (!select.Success)
            {
                throw new ArgumentException("Invalid query");
            }
            List<KeyValuePair<string, string>> conditions = new List<KeyValuePair<string, string>>();
            string where = select.Groups["where"].Value;
            int at = 0;
            while (at < where.Length)
            {
                Match condition = Condition.Match(where, at);
                if (!condition.Success || condition.Length == 0)
                {
                    throw new ArgumentException("Invalid query");
                }
                conditions.Add(new KeyValuePair<string, string>(condition.Groups["name"].Value, Regex.Replace(condition.Groups["text"].Value, @"\\(.)", "$1")));
                at += condition.Length;
            }
            string props = select.Groups["props"].Value.Trim();
            string[] selected = props == "*" ? null : Regex.Split(props, @"\s*,\s*");

            List<ManagementObject> found = new List<ManagementObject>();
            DataTable instances = scope.Connect().Tables[select.Groups["class"].Value];
            if (instances != null)
            {
                foreach (DataRow row in instances.Rows)
                {
                    ManagementObject instance = new ManagementObject(row);
                    bool matches = true;
                    foreach (KeyValuePair<string, string> condition in conditions)
                    {
                        object value = instance[condition.Key];
                        matches &= value != null && string.Equals(value.ToString(), condition.Value, StringComparison.OrdinalIgnoreCase);
                    }
                    if (matches)
                    {
                        found.Add(selected == null ? instance : instance.Select(selected));
                    }
                }
            }
            return new ManagementObjectCollection(found);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public int Count
        {
            get { return objects.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// A property the class does not have throws, as WMI does.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!Values.TryGetValue(propertyName, out value))
                {
                    throw new ArgumentException("Not found");
                }
                return value;
            }
            set
            {
                Values[propertyName] = value;
            }
        }

        public PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(this); }
        }
    }

    public class PropertyDataCollection
    {
        private readonly ManagementBaseObject owner;

        internal PropertyDataCollection(ManagementBaseObject owner)
        {
            this.owner = owner;
        }

        public PropertyData this[string propertyName]
        {
            get { return new PropertyData(owner[propertyName]); }
        }
    }

    public class PropertyData
    {
        private readonly object value;

        internal PropertyData(object value)
        {
            this.value = value;
        }

        public object Value
        {
            get { return value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        private readonly Dictionary<string, object> outParameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject()
        {
        }

        internal ManagementObject(DataRow row)
        {
            foreach (DataColumn column in row.Table.Columns)
            {
                object value = ToValue(row[column]);
                if (column.ColumnName.Contains("."))
                {
                    outParameters[column.ColumnName] = value;
                }
                else
                {
                    Values[column.ColumnName] = value;
                }
            }
        }

        private static object ToValue(object stored)
        {
            string text = stored == DBNull.Value ? "" : stored.ToString();
            if (text.Length == 0)
            {
                return null;
            }
            if (text.StartsWith("{") && text.EndsWith("}"))
            {
                string items = text.Substring(1, text.Length - 2).Trim();
                if (items.Length == 0)
                {
                    return new string[0];
                }
                string[] array = Regex.Split(items, @"\s*,\s*");
                for (int i = 0; i < array.Length; i++)
                {
                    array[i] = array[i].Trim('"');
                }
                return array;
            }
            return text;
        }

        internal ManagementObject Select(string[] properties)
        {
            ManagementObject projection = new ManagementObject();
            foreach (string property in properties)
            {
                object value;
                if (Values.TryGetValue(property, out value))
                {
                    projection.Values[property] = value;
                }
            }
            return projection;
        }

        /// <summary>
        /// Answers from the instance's "Method.Param" values: ReturnValue 0 with them, or a
        /// non-zero ReturnValue when the instance holds none for that method.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            ManagementBaseObject result = new ManagementBaseObject();
            string prefix = methodName + ".";
            foreach (KeyValuePair<string, object> parameter in outParameters)
            {
                if (parameter.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && parameter.Value != null)
                {
                    result[parameter.Key.Substring(prefix.Length)] = parameter.Value;
                }
            }
            result["ReturnValue"] = result.Values.Count == 0 ? 2u : 0u;
            return result;
        }
    }

    public class ManagementClass : ManagementObject
    {
    }
}
