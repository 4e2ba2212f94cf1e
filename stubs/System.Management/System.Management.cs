// Stand-in for WMI's System.Management where there is none (Mono), with only what Key_Security calls.
// A Win32_Processor query gives one object per processor of /proc/cpuinfo; its ProcessorID is read
// from the machine: the CPUID leaf-1 signature on x86, the MIDR on Arm, in upper-case hex.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObject
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(string processorId) { properties["ProcessorId"] = processorId; }

        public object this[string name] { get { return properties[name]; } }
    }

    public class ManagementObjectCollection : List<ManagementObject> { }

    public class ManagementObjectSearcher
    {
        readonly string query;

        public ManagementObjectSearcher(string query) { this.query = query; }

        public ManagementObjectCollection Get()
        {
            // In this stub, any query that does not name Win32_Processor throws
            // NotSupportedException, whereas WMI would run it.
            if (query.IndexOf("Win32_Processor", StringComparison.OrdinalIgnoreCase) < 0) throw new NotSupportedException(query);
            var processors = new ManagementObjectCollection();
            foreach (string block in File.ReadAllText("/proc/cpuinfo").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var fields = new Dictionary<string, string>();
                foreach (string line in block.Split('\n'))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0) fields[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
                if (!fields.ContainsKey("processor")) continue;
                Func<string, int> field = name => Convert.ToInt32(fields[name], fields[name].StartsWith("0x") ? 16 : 10);
                int signature;
                if (fields.ContainsKey("cpu family"))
                {
                    int family = field("cpu family"), model = field("model");
                    signature = Math.Max(family - 0xF, 0) << 20 | model >> 4 << 16 | Math.Min(family, 0xF) << 8 | (model & 0xF) << 4 | field("stepping");
                }
                else
                    signature = field("CPU implementer") << 24 | field("CPU variant") << 20 | 0xF << 16 | field("CPU part") << 4 | field("CPU revision");
                // This stub gives only an eight-digit signature, whereas WMI's ProcessorId on x86
                // is usually sixteen hex digits, with feature flags ahead of the signature.
                processors.Add(new ManagementObject(signature.ToString("X8")));
            }
            return processors;
        }
    }
}
