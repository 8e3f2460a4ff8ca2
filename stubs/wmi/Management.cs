/*
 * A stand-in for WMI (System.Management) playing the monitored Windows server. The program references this
 * assembly (Wmi.StandIn) in place of the framework's System.Management; it holds only what the program calls.
 *
 * Where a host is found: ManagementScope(@"\\HOST\root\cimv2").Connect() reads the file HOST.xml (the name
 * matched without regard to case) from the folder named by the environment variable WMI_STANDIN_DIR, or, when
 * that is unset, from the folder "wmi" beside this assembly, i.e. beside the program. No file for the name
 * means an unreachable host: a COMException with HRESULT 0x800706BA, as WMI gives. The file is read again at
 * each Connect, so an edited value shows at the next collection.
 *
 * The file (see localhost.xml):
 *   <Host>
 *     <Namespace path="root\cimv2">            one per WMI namespace the host has
 *       <Win32_Service>                         one element per instance, named by its class
 *         <Name>W3SVC</Name>                    one element per property; type="UInt32" (any System type name)
 *         <Started type="Boolean">true</Started>   gives the value's type, else it is a string;
 *       </Win32_Service>                        a property left out of an instance is null there
 *     </Namespace>
 *     <Registry>                                read by StdRegProv (GetStringValue, EnumKey), all values REG_SZ
 *       <Key path="HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\InetStp">   parent keys exist through their subkeys
 *         <Value name="VersionString">Version 7.5</Value>           name="" is the key's default value
 *       </Key>
 *     </Registry>
 *   </Host>
 * A class's properties are those its instances name. WQL is evaluated: SELECT * or a property list, FROM one
 * class, WHERE comparisons (= <> != < > <= >=) of a property with a 'string' or number literal, joined by AND
 * and OR, with parentheses. Names and string comparisons ignore case, as in WMI.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace System.Management
{
    public class ConnectionOptions
    {
        public TimeSpan Timeout { get; set; }
    }

    public class ManagementScope
    {
        private readonly string path;
        internal XElement nameSpace;
        internal XElement registry;

        public ManagementScope(string path, ConnectionOptions options)
        {
            this.path = path;
        }

        public void Connect()
        {
            string[] parts = path.TrimStart('\\').Split(new char[] { '\\' }, 2);
            string folder = Environment.GetEnvironmentVariable("WMI_STANDIN_DIR");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Path.GetDirectoryName(typeof(ManagementScope).Assembly.Location), "wmi");
            }
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xml").FirstOrDefault(f =>
                string.Equals(Path.GetFileNameWithoutExtension(f), parts[0], StringComparison.OrdinalIgnoreCase)) : null;
            if (file == null)
            {
                throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
            }
            XElement host = XElement.Load(file);
            nameSpace = host.Elements("Namespace").FirstOrDefault(n => parts.Length > 1 &&
                string.Equals((string)n.Attribute("path"), parts[1], StringComparison.OrdinalIgnoreCase));
            if (nameSpace == null)
            {
                throw new ManagementException("Invalid namespace ");
            }
            registry = host.Element("Registry") ?? new XElement("Registry");
        }

        internal void ConnectIfNeeded()
        {
            if (nameSpace == null)
            {
                Connect();
            }
        }
    }

    public class ManagementException : Exception
    {
        internal ManagementException(string message) : base(message)
        {
        }
    }

    public class ObjectQuery
    {
        internal readonly string text;

        public ObjectQuery(string queryString)
        {
            text = queryString;
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly ManagementScope scope;
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            scope.ConnectIfNeeded();
            return new ManagementObjectCollection(new WqlQuery(query.text).Run(scope.nameSpace));
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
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

        public void Dispose()
        {
        }
    }

    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!properties.TryGetValue(propertyName, out value))
                {
                    throw new ManagementException("Not found ");
                }
                return value;
            }
            set
            {
                if (!properties.ContainsKey(propertyName))
                {
                    throw new ManagementException("Not found ");
                }
                properties[propertyName] = value;
            }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class ManagementPath
    {
        internal readonly string path;

        public ManagementPath(string path)
        {
            this.path = path;
        }
    }

    public class ObjectGetOptions
    {
    }

    public class InvokeMethodOptions
    {
    }

    /// <summary>
    /// The registry provider StdRegProv, with its methods GetStringValue and EnumKey.
    /// </summary>
    public class ManagementClass : ManagementObject
    {
        private static readonly string[] hiveNames = { "HKEY_CLASSES_ROOT", "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE", "HKEY_USERS", "", "HKEY_CURRENT_CONFIG" };
        private readonly ManagementScope scope;
        private readonly string className;

        public ManagementClass(ManagementScope scope, ManagementPath path, ObjectGetOptions options)
        {
            this.scope = scope;
            className = path.path;
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            if (!string.Equals(className, "StdRegProv", StringComparison.OrdinalIgnoreCase))
            {
                throw new ManagementException("Invalid class ");
            }
            ManagementBaseObject parameters = new ManagementBaseObject();
            parameters.properties["hDefKey"] = 0x80000002u;
            parameters.properties["sSubKeyName"] = null;
            if (string.Equals(methodName, "GetStringValue", StringComparison.OrdinalIgnoreCase))
            {
                parameters.properties["sValueName"] = null;
            }
            else if (!string.Equals(methodName, "EnumKey", StringComparison.OrdinalIgnoreCase))
            {
                throw new ManagementException("Method not implemented ");
            }
            return parameters;
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            GetMethodParameters(methodName);
            scope.ConnectIfNeeded();
            uint hive = Convert.ToUInt32(inParameters["hDefKey"]) - 0x80000000u;
            string subKey = ((string)inParameters["sSubKeyName"] ?? "").Trim('\\');
            string key = (hive < hiveNames.Length ? hiveNames[hive] : "") + (subKey == "" ? "" : @"\" + subKey);
            List<XElement> keys = scope.registry.Elements("Key").Where(k => ((string)k.Attribute("path")).StartsWith(key, StringComparison.OrdinalIgnoreCase)).ToList();
            ManagementBaseObject result = new ManagementBaseObject();
            if (inParameters.properties.ContainsKey("sValueName"))
            {
                XElement value = keys.Where(k => ((string)k.Attribute("path")).Length == key.Length).Elements("Value")
                    .FirstOrDefault(v => string.Equals((string)v.Attribute("name"), (string)inParameters["sValueName"] ?? "", StringComparison.OrdinalIgnoreCase));
                result.properties["sValue"] = value == null ? null : value.Value;
                result.properties["ReturnValue"] = value == null ? 2u : 0u;
            }
            else
            {
                List<string> names = keys.Select(k => ((string)k.Attribute("path")).Substring(key.Length))
                    .Where(rest => rest.Length > 1 && rest[0] == '\\').Select(rest => rest.Substring(1).Split('\\')[0])
                    .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
                bool found = names.Count > 0 || keys.Any(k => ((string)k.Attribute("path")).Length == key.Length);
                result.properties["sNames"] = names.Count > 0 ? names.ToArray() : null;
                result.properties["ReturnValue"] = found ? 0u : 2u;
            }
            return result;
        }
    }
}
