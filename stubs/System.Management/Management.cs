// STAND-IN for WMI's System.Management. Mono's own assembly throws NotImplementedException, and
// WMI exists only on Windows. This unsigned assembly of the same name holds only the members the
// project calls: ManagementObjectSearcher runs a small WQL evaluator (SELECT * FROM <class>
// [WHERE ...] with AND, OR, NOT, parentheses, =, !=, <>, <, >, <=, >=, LIKE, IS [NOT] NULL) over
// objects built from this machine's real state. The classes answered are Win32_NetworkAdapter,
// one object per NetworkInterface (details from /sys/class/net where present), and Win32_Process,
// one object per process in /proc (ProcessId; SessionId 0 like Windows' services session, or 1 when
// the process runs on a desktop: DISPLAY or WAYLAND_DISPLAY in its environment), with the methods
// GetOwner (the real owner: /proc/PID/status Uid -> /etc/passwd; domain: the machine's name) and
// GetOwnerSid (a local account's SID shape, S-1-5-21-0-0-0-<uid>); other classes throw
// ArgumentException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        /// <summary>Runs the query now; a malformed query or a class not answered here throws ArgumentException.</summary>
        public ManagementObjectCollection Get()
        {
            // A malformed query or a class not answered here throws ArgumentException, where WMI
            // throws ManagementException.
            var parsed = new WqlQuery(query);
            var rows = WmiClasses.Instances(parsed.ClassName);
            return new ManagementObjectCollection(rows.Where(r => parsed.Matches(r)).Select(r => new ManagementObject(parsed.ClassName, r)).ToList());
        }
    }

    /// <summary>
    /// Unlike WMI's collection, this one can only be enumerated: it has no Count, CopyTo or
    /// Dispose.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        /// <summary>The property's value, null when it has none; a name the class lacks throws, as WMI's "Not found" does.</summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                // A missing property throws ArgumentException in this stub, while WMI throws
                // ManagementException with ErrorCode NotFound. The indexer is also read-only here,
                // unlike WMI's, which can set a value.
                if (propertyName == null || !properties.TryGetValue(propertyName, out value))
                    throw new ArgumentException("Not found: the WMI object has no property '" + propertyName + "'.", nameof(propertyName));
                return value;
            }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        private readonly string className;

        internal ManagementObject(string className, Dictionary<string, object> properties) : base(properties)
        {
            this.className = className;
        }

        /// <summary>Runs a method of the object's class: the out parameters fill args in order, as far as args is long; returns the method's ReturnValue.</summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            return WmiClasses.Invoke(className, properties, methodName, args ?? new object[0]);
        }
    }

    /// <summary>The WMI classes answered, built from this machine's state.</summary>
    internal static class WmiClasses
    {
        internal static List<Dictionary<string, object>> Instances(string className)
        {
            if (string.Equals(className, "Win32_NetworkAdapter", StringComparison.OrdinalIgnoreCase))
                return NetworkAdapters();
            if (string.Equals(className, "Win32_Process", StringComparison.OrdinalIgnoreCase))
                return Processes();
            throw new ArgumentException("Invalid class: '" + className + "' is not answered by this WMI stand-in (only Win32_NetworkAdapter and Win32_Process).");
        }

        /// <summary>Win32_Process.GetOwner (User, Domain) and GetOwnerSid (Sid): 0 on success, 8 (unknown failure) when the process is gone or its uid has no name.</summary>
        internal static object Invoke(string className, Dictionary<string, object> row, string methodName, object[] args)
        {
            bool owner = string.Equals(methodName, "GetOwner", StringComparison.OrdinalIgnoreCase);
            // An unknown class or method throws ArgumentException here, where WMI throws
            // ManagementException.
            if (!string.Equals(className, "Win32_Process", StringComparison.OrdinalIgnoreCase)
                || !(owner || string.Equals(methodName, "GetOwnerSid", StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("Invalid method: '" + methodName + "' of '" + className + "' is not answered by this WMI stand-in.");

            string uid = null;
            try
            {
                uid = File.ReadAllLines("/proc/" + row["ProcessId"] + "/status").Where(l => l.StartsWith("Uid:"))
                    .Select(l => l.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]).FirstOrDefault();
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            if (uid == null)
                return 8u;

            if (!owner)
            {
                if (args.Length > 0) args[0] = "S-1-5-21-0-0-0-" + uid;
                return 0u;
            }
            string user = File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).Where(f => f.Length > 2 && f[2] == uid)
                .Select(f => f[0]).FirstOrDefault();
            if (user == null)
                return 8u;
            if (args.Length > 0) args[0] = user;
            if (args.Length > 1) args[1] = Environment.MachineName;
            return 0u;
        }

        private static List<Dictionary<string, object>> Processes()
        {
            var list = new List<Dictionary<string, object>>();
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                uint pid;
                if (!uint.TryParse(Path.GetFileName(dir), NumberStyles.None, CultureInfo.InvariantCulture, out pid))
                    continue;
                bool desktop = false;
                try
                {
                    // a kernel thread (empty command line) has no environment to read
                    desktop = File.ReadAllText(Path.Combine(dir, "cmdline")).Length > 0
                        && File.ReadAllText(Path.Combine(dir, "environ")).Split('\0').Select(v => v.Split(new[] { '=' }, 2))
                            .Any(v => v.Length == 2 && v[1] != "" && (v[0] == "DISPLAY" || v[0] == "WAYLAND_DISPLAY"));
                }
                catch (IOException) { }                   // gone meanwhile
                catch (UnauthorizedAccessException) { }   // another user's process: no desktop seen
                // Only ProcessId and SessionId are filled in. WMI's Win32_Process has many more
                // properties, such as Name and CommandLine, and naming any of those here throws as
                // a missing property.
                list.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    ["ProcessId"] = pid,
                    ["SessionId"] = desktop ? 1u : 0u,
                });
            }
            return list;
        }

        private static List<Dictionary<string, object>> NetworkAdapters()
        {
            var list = new List<Dictionary<string, object>>();
            int rootIds = 0;
            bool sysfs = Directory.Exists("/sys/class/net");
            foreach (var ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                string dev = sysfs ? Path.Combine(ResolveLink(Path.Combine("/sys/class/net", ni.Name)), "device") : null;
                bool hasDevice = dev != null && Directory.Exists(dev);
                bool software = ni.NetworkInterfaceType == NetworkInterfaceType.Loopback
                    || ni.NetworkInterfaceType == NetworkInterfaceType.Tunnel
                    || (sysfs && !hasDevice);   // /sys/devices/virtual/net: Windows' ROOT-enumerated devices
                string driver = hasDevice ? Path.Combine(dev, "driver") : null;

                var bytes = ni.GetPhysicalAddress()?.GetAddressBytes() ?? new byte[0];
                string mac = bytes.Length == 0 || bytes.All(b => b == 0)
                    ? null : string.Join(":", bytes.Select(b => b.ToString("X2")));

                var type = ni.NetworkInterfaceType;
                string adapterType = type == NetworkInterfaceType.Ethernet || type == NetworkInterfaceType.Wireless80211
                    || type == NetworkInterfaceType.GigabitEthernet || type == NetworkInterfaceType.FastEthernetT
                    || type == NetworkInterfaceType.FastEthernetFx ? "Ethernet 802.3"
                    : type == NetworkInterfaceType.Tunnel ? "Tunnel" : null;

                list.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    ["Name"] = ni.Name,
                    ["Description"] = ni.Description,
                    ["DeviceID"] = list.Count.ToString(CultureInfo.InvariantCulture),
                    ["Index"] = list.Count,
                    ["MACAddress"] = mac,
                    ["Manufacturer"] = driver != null && Directory.Exists(driver) ? new DirectoryInfo(ResolveLink(driver)).Name : "",
                    ["PNPDeviceID"] = software ? "ROOT\\NET\\" + (rootIds++).ToString("D4") : HardwareId(ni.Name, hasDevice ? dev : null),
                    ["NetEnabled"] = ni.OperationalStatus == OperationalStatus.Up,
                    ["AdapterType"] = adapterType,
                });
            }
            return list;
        }

        /// <summary>PCI\VEN_xxxx&amp;DEV_yyyy\slot from the device or its PCI parent, else BUS\VEN_&amp;DEV_\ifname, else NET\ifname.</summary>
        private static string HardwareId(string ifName, string dev)
        {
            if (dev == null)
                return "NET\\" + ifName;
            string path = ResolveLink(dev);
            string own = null;
            for (var d = new DirectoryInfo(path); d != null && d.FullName != "/sys/devices"; d = d.Parent)
            {
                string vendor = ReadHex(Path.Combine(d.FullName, "vendor")), device = ReadHex(Path.Combine(d.FullName, "device"));
                if (vendor == null || device == null)
                    continue;
                string bus = BusName(d.FullName);
                if (bus == "PCI")
                    return "PCI\\VEN_" + vendor + "&DEV_" + device + "\\" + d.Name.ToUpperInvariant();
                if (own == null)
                    own = (bus ?? "NET") + "\\VEN_" + vendor + "&DEV_" + device + "\\" + ifName;
            }
            return own ?? "NET\\" + ifName;
        }

        private static string BusName(string dir)
        {
            string sub = Path.Combine(dir, "subsystem");
            return Directory.Exists(sub) ? new DirectoryInfo(ResolveLink(sub)).Name.ToUpperInvariant() : null;
        }

        private static string ReadHex(string file)
        {
            if (!File.Exists(file))
                return null;
            string text = File.ReadAllText(file).Trim();
            int value;
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(2);
            return int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) ? value.ToString("X4") : null;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>Follows a /sys symbolic link (whose folder is already a real path) to the real path.</summary>
        private static string ResolveLink(string path)
        {
            var buffer = new byte[4096];
            int n = readlink(path, buffer, buffer.Length);
            if (n <= 0)
                return path;
            string target = Encoding.UTF8.GetString(buffer, 0, n);
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), target));
        }
    }

    /// <summary>SELECT * FROM class [WHERE condition], parsed to a predicate with WQL's NULL logic (a row passes only when true).</summary>
    internal class WqlQuery
    {
        private readonly List<string> tokens = new List<string>();   // strings keep their opening quote as a marker
        private int pos;
        private readonly Func<Dictionary<string, object>, bool?> where;

        internal string ClassName { get; }

        internal WqlQuery(string text)
        {
            Tokenize(text ?? "");
            Expect("SELECT");
            Expect("*");
            Expect("FROM");
            ClassName = Identifier();
            if (Accept("WHERE"))
                where = Or();
            if (pos < tokens.Count)
                throw Invalid("unexpected '" + tokens[pos] + "'");
        }

        internal bool Matches(Dictionary<string, object> row)
        {
            return where == null || where(row) == true;
        }

        private void Tokenize(string t)
        {
            for (int i = 0; i < t.Length;)
            {
                char c = t[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '\'' || c == '"')
                {
                    var sb = new StringBuilder().Append(c);
                    for (i++; ; i++)
                    {
                        if (i >= t.Length) throw Invalid("unterminated string");
                        if (t[i] == c) { i++; break; }
                        if (t[i] == '\\' && i + 1 < t.Length) i++;
                        sb.Append(t[i]);
                    }
                    tokens.Add(sb.ToString());
                    continue;
                }
                int start = i;
                if (char.IsLetterOrDigit(c) || c == '_' || c == '.' || (c == '-' && i + 1 < t.Length && char.IsDigit(t[i + 1])))
                    for (i++; i < t.Length && (char.IsLetterOrDigit(t[i]) || t[i] == '_' || t[i] == '.'); i++) { }
                else if (i + 1 < t.Length && new[] { "!=", "<>", "<=", ">=" }.Contains(t.Substring(i, 2)))
                    i += 2;
                else if ("*=<>()".IndexOf(c) >= 0)
                    i++;
                else
                    throw Invalid("unexpected character '" + c + "'");
                tokens.Add(t.Substring(start, i - start));
            }
        }

        private string Peek => pos < tokens.Count ? tokens[pos] : null;

        private bool Accept(string word)
        {
            if (Peek == null || IsString(Peek) || !string.Equals(Peek, word, StringComparison.OrdinalIgnoreCase))
                return false;
            pos++;
            return true;
        }

        private void Expect(string word)
        {
            if (!Accept(word))
                throw Invalid("expected " + word + (Peek == null ? " at the end" : " before '" + Peek + "'"));
        }

        private string Identifier()
        {
            if (Peek == null || IsString(Peek) || !(char.IsLetter(Peek[0]) || Peek[0] == '_'))
                throw Invalid("expected a name" + (Peek == null ? " at the end" : " before '" + Peek + "'"));
            return tokens[pos++];
        }

        private static bool IsString(string token) => token[0] == '\'' || token[0] == '"';

        private static ArgumentException Invalid(string why) => new ArgumentException("Invalid query: " + why + ".");

        private Func<Dictionary<string, object>, bool?> Or()
        {
            var left = And();
            while (Accept("OR"))
            {
                var a = left; var b = And();
                left = r => { bool? x = a(r), y = b(r); return x == true || y == true ? true : x == null || y == null ? (bool?)null : false; };
            }
            return left;
        }

        private Func<Dictionary<string, object>, bool?> And()
        {
            var left = Not();
            while (Accept("AND"))
            {
                var a = left; var b = Not();
                left = r => { bool? x = a(r), y = b(r); return x == false || y == false ? false : x == null || y == null ? (bool?)null : true; };
            }
            return left;
        }

        private Func<Dictionary<string, object>, bool?> Not()
        {
            if (Accept("NOT"))
            {
                var inner = Not();
                return r => !inner(r);
            }
            if (Accept("("))
            {
                var inner = Or();
                Expect(")");
                return inner;
            }
            return Comparison();
        }

        private Func<Dictionary<string, object>, bool?> Comparison()
        {
            var left = Operand();
            if (Accept("IS"))
            {
                bool negated = Accept("NOT");
                Expect("NULL");
                return r => (left(r) == null) != negated;
            }
            bool notLike = Accept("NOT");
            if (Accept("LIKE"))
            {
                if (Peek == null || !IsString(Peek)) throw Invalid("LIKE needs a string pattern");
                var regex = LikeRegex(tokens[pos++].Substring(1));
                return r => { var v = left(r); return v == null ? (bool?)null : regex.IsMatch(Convert.ToString(v, CultureInfo.InvariantCulture)) != notLike; };
            }
            if (notLike) throw Invalid("expected LIKE after NOT");
            string op = Peek;
            if (op == null || !new[] { "=", "!=", "<>", "<", ">", "<=", ">=" }.Contains(op))
                throw Invalid("expected a comparison" + (op == null ? " at the end" : " before '" + op + "'"));
            pos++;
            var right = Operand();
            return r =>
            {
                int? c = Compare(left(r), right(r));
                if (c == null) return null;
                switch (op)
                {
                    case "=": return c == 0;
                    case "<": return c < 0;
                    case ">": return c > 0;
                    case "<=": return c <= 0;
                    case ">=": return c >= 0;
                    default: return c != 0;
                }
            };
        }

        /// <summary>A string or number literal, TRUE/FALSE/NULL, or a property of the row.</summary>
        private Func<Dictionary<string, object>, object> Operand()
        {
            string t = Peek ?? throw Invalid("expected a value at the end");
            decimal number;
            if (IsString(t)) { pos++; string s = t.Substring(1); return r => s; }
            if (Accept("TRUE")) return r => true;
            if (Accept("FALSE")) return r => false;
            if (Accept("NULL")) return r => null;
            if ((char.IsDigit(t[0]) || t[0] == '-' || t[0] == '.') && decimal.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                pos++;
                return r => number;
            }
            string name = Identifier();
            return r =>
            {
                object v;
                if (!r.TryGetValue(name, out v)) throw Invalid("'" + ClassName + "' has no property '" + name + "'");
                return v;
            };
        }

        /// <summary>Null when either side is null; strings compare case-insensitively, numbers and booleans by value.</summary>
        private static int? Compare(object a, object b)
        {
            if (a == null || b == null)
                return null;
            if (a is string && b is string)
                return string.Compare((string)a, (string)b, StringComparison.OrdinalIgnoreCase);
            decimal x, y;
            if (ToNumber(a, out x) && ToNumber(b, out y))
                return x.CompareTo(y);
            return string.Compare(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
        }

        private static bool ToNumber(object v, out decimal d)
        {
            if (v is bool) { d = (bool)v ? 1 : 0; return true; }
            if (v is string) return decimal.TryParse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            try { d = Convert.ToDecimal(v, CultureInfo.InvariantCulture); return true; }
            catch (Exception) { d = 0; return false; }
        }

        /// <summary>WQL LIKE: % any run, _ one character, [set] / [^set] / [a-z]; case-insensitive.</summary>
        private static Regex LikeRegex(string pattern)
        {
            var sb = new StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                int close = c == '[' && i + 2 < pattern.Length ? pattern.IndexOf(']', i + 2) : -1;
                if (c == '%') sb.Append(".*");
                else if (c == '_') sb.Append('.');
                else if (close > 0)
                {
                    sb.Append('[');
                    for (int j = i + 1; j < close; j++)
                        sb.Append(pattern[j] == '\\' || pattern[j] == '[' ? "\\" + pattern[j] : pattern[j].ToString());
                    sb.Append(']');
                    i = close;
                }
                else sb.Append(Regex.Escape(c.ToString()));
            }
            return new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        }
    }
}
