/*
 * Reads WMI property values with a fallback for missing ones, and reads the registry of a remote
 * host through the StdRegProv class of its root\default namespace.
 */
using System;
using System.Management;

namespace Melretro.PointCheckCore
{
    public static class WmiHelpers
    {
        /// <summary>
        /// The property as text, or "" when it is null.
        /// </summary>
        public static string GetString(ManagementBaseObject obj, string propertyName)
        {
            object value = obj[propertyName];
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// The property as a number, or 0 when it is null.
        /// </summary>
        public static ulong GetUlong(ManagementBaseObject obj, string propertyName)
        {
            object value = obj[propertyName];
            return value == null ? 0 : Convert.ToUInt64(value);
        }

        /// <summary>
        /// A string value of the host's registry, or defaultValue when the key or value is
        /// missing. An empty valueName reads the key's default value.
        /// </summary>
        public static string GetRegistryString(ManagementScope scope, uint hive, string key, string valueName, string defaultValue)
        {
            ManagementBaseObject result = InvokeRegistryMethod(scope, "GetStringValue", hive, key, valueName);
            if (ReturnValue(result) != 0 || result["sValue"] == null)
            {
                return defaultValue;
            }
            return result["sValue"].ToString();
        }

        /// <summary>
        /// The names of the subkeys of a key of the host's registry; empty when it has none or is
        /// missing.
        /// </summary>
        public static string[] EnumRegistryKeys(ManagementScope scope, uint hive, string key)
        {
            ManagementBaseObject result = InvokeRegistryMethod(scope, "EnumKey", hive, key, null);
            string[] names = ReturnValue(result) == 0 ? result["sNames"] as string[] : null;
            return names ?? new string[0];
        }

        private static ManagementBaseObject InvokeRegistryMethod(ManagementScope scope, string method, uint hive, string key, string valueName)
        {
            ManagementClass registry = new ManagementClass(scope, new ManagementPath("StdRegProv"), null);
            ManagementBaseObject inParams = registry.GetMethodParameters(method);
            inParams["hDefKey"] = hive;
            inParams["sSubKeyName"] = key;
            if (valueName != null)
            {
                inParams["sValueName"] = valueName;
            }
            return registry.InvokeMethod(method, inParams, null);
        }

        private static uint ReturnValue(ManagementBaseObject result)
        {
            return result == null ? uint.MaxValue : Convert.ToUInt32(result["ReturnValue"]);
        }
    }
}
