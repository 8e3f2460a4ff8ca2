/*
 * The most-recently-used list of monitored sites, each entry written as "site (host)", newest
 * first. It is kept in the registry as one multi-string value under the options key.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Melretro.PointCheckCore
{
    public class SiteMru
    {
        private const string optionsKeyPath = "Software\\Melretro\\PointCheck";
        private readonly int capacity;
        private readonly List<string> items = new List<string>();

        public SiteMru(int capacity)
        {
            this.capacity = capacity;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public IList<string> Items
        {
            get { return items.AsReadOnly(); }
        }

        /// <summary>
        /// Puts the entry first. An equal entry (ignoring case) further down is removed, and the
        /// oldest entry drops off once the list holds more than its capacity.
        /// </summary>
        public void AddItem(string item)
        {
            items.RemoveAll(existing => string.Equals(existing, item, StringComparison.OrdinalIgnoreCase));
            items.Insert(0, item);
            if (items.Count > capacity)
            {
                items.RemoveRange(capacity, items.Count - capacity);
            }
        }

        /// <summary>
        /// Replaces the first entry (or adds one to an empty list), dropping any equal entry
        /// further down.
        /// </summary>
        public void UpdateFirstItem(string item)
        {
            if (items.Count > 0)
            {
                items.RemoveAt(0);
            }
            AddItem(item);
        }

        /// <summary>
        /// Replaces the list with the one stored under the value name; a missing value gives an
        /// empty list.
        /// </summary>
        public void Read(string name)
        {
            items.Clear();
            // Read-only: under Mono, closing a second writable handle of the options key empties
            // the one Globals.ReadOptions still reads from.
            using (RegistryKey key = CoreGlobals.optionsRootKey.OpenSubKey(optionsKeyPath))
            {
                string[] stored = key == null ? null : key.GetValue(name) as string[];
                if (stored != null)
                {
                    foreach (string item in stored)
                    {
                        if (item != "" && items.Count < capacity)
                        {
                            items.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the list under the value name; flush writes the key to disk at once.
        /// </summary>
        public void Write(string name, bool flush)
        {
            using (RegistryKey key = CoreGlobals.optionsRootKey.CreateSubKey(optionsKeyPath))
            {
                key.SetValue(name, items.ToArray(), RegistryValueKind.MultiString);
                if (flush)
                {
                    key.Flush();
                }
            }
        }

        /// <summary>
        /// Splits "site (host)" into its two parts; the last " (" separates them, so a site
        /// address holding brackets stays whole. Text without a host gives it all as the site and
        /// an empty host.
        /// </summary>
        public static void ParseMru(string entry, out string site, out string host)
        {
            int open = entry.LastIndexOf(" (", StringComparison.Ordinal);
            if (open < 0 || !entry.EndsWith(")", StringComparison.Ordinal))
            {
                site = entry;
                host = "";
                return;
            }
            site = entry.Substring(0, open);
            host = entry.Substring(open + 2, entry.Length - open - 3);
        }
    }
}
