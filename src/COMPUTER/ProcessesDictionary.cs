using System;
using System.Collections;
using System.Collections.Generic;

namespace ProcessesDictionary
{
    /// <summary>
    /// Identity and owner of one process, as getComputerDetails reads them from Win32_Process.
    /// </summary>
    public struct structProcessInfo
    {
        public string stringName;
        public string stringProcessID;
        public string stringParentProcessID;
        public string stringUserName;
    }

    public class ProcessesInfo
    {
        public structProcessInfo Value;
    }

    /// <summary>
    /// Processes keyed by process ID. Add refuses a key already there, and foreach walks the keys
    /// in the order they were added.
    /// </summary>
    public class ProcessesDictionary : IEnumerable
    {
        private Dictionary<string, ProcessesInfo> processes = new Dictionary<string, ProcessesInfo>();
        private List<string> keys = new List<string>();

        public ProcessesInfo this[string key]
        {
            get { return processes[key]; }
        }

        public void Add(string key, ProcessesInfo value)
        {
            processes.Add(key, value);
            keys.Add(key);
        }

        public void Clear()
        {
            processes.Clear();
            keys.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return keys.GetEnumerator();
        }
    }
}
