using System;
using System.Collections.Generic;

namespace ProcessesPerformanceDictionary
{
    /// <summary>
    /// Counters of one process, as getComputerDetails reads them from the PerfProc classes.
    /// </summary>
    public struct structPerformance
    {
        public string stringPercentProcessorTime;
        public string stringVirtualBytes;
    }

    public class ProcessPerf
    {
        public structPerformance Value;
    }

    /// <summary>
    /// Counters keyed by process ID. A key that is not there gives null, so the caller's
    /// dereference throws the NullReferenceException it catches.
    /// </summary>
    public class Dictionary
    {
        private Dictionary<string, ProcessPerf> counters = new Dictionary<string, ProcessPerf>();

        public ProcessPerf this[string key]
        {
            get
            {
                ProcessPerf perf;
                counters.TryGetValue(key, out perf);
                return perf;
            }
        }

        public void Add(string key, ProcessPerf value)
        {
            counters.Add(key, value);
        }

        public void Clear()
        {
            counters.Clear();
        }
    }
}
