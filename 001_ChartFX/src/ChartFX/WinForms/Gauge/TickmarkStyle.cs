using System;
using System.Collections;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge
{
    /// <summary>
    /// Style applied to the tick marks of a gauge scale.
    /// </summary>
    [Text("Tickmark")]
    [TypeConverter(typeof(TickmarkStyleConverter))]
    public struct TickmarkStyle : IStyle
    {
        private string name;
        private Enum nativeValue;

        private static volatile Hashtable styleTable = null;
        private static object syncRoot = new object();

        private static void InitializeStyleTable()
        {
            Hashtable styleTable = new Hashtable();
            styleTable["tickmark01_1"] = TickmarkKey.Tickmark01_12;
            styleTable["tickmark01_2"] = TickmarkKey.Tickmark01_22;
            styleTable["tickmark01_3"] = TickmarkKey.Tickmark01_32;
            styleTable["tickmark01_4"] = TickmarkKey.Tickmark01_42;
            styleTable["tickmark02_1"] = TickmarkKey.Tickmark02_12;
            styleTable["tickmark02_2"] = TickmarkKey.Tickmark02_22;
            styleTable["tickmark02_3"] = TickmarkKey.Tickmark02_32;
            styleTable["tickmark02_4"] = TickmarkKey.Tickmark02_42;
            styleTable["tickmark03_1"] = TickmarkKey.Tickmark03_12;
            styleTable["tickmark03_2"] = TickmarkKey.Tickmark03_22;
            styleTable["tickmark03_3"] = TickmarkKey.Tickmark03_32;
            styleTable["tickmark03_4"] = TickmarkKey.Tickmark03_42;
            styleTable["tickmark04_1"] = TickmarkKey.Tickmark04_12;
            styleTable["tickmark04_2"] = TickmarkKey.Tickmark04_22;
            styleTable["tickmark04_3"] = TickmarkKey.Tickmark04_32;
            styleTable["tickmark04_4"] = TickmarkKey.Tickmark04_42;
            styleTable["tickmark05_1"] = TickmarkKey.Tickmark05_12;
            styleTable["tickmark05_2"] = TickmarkKey.Tickmark05_22;
            styleTable["tickmark05_3"] = TickmarkKey.Tickmark05_32;
            styleTable["tickmark05_4"] = TickmarkKey.Tickmark05_42;
            styleTable["tickmark06_1"] = TickmarkKey.Tickmark06_12;
            styleTable["tickmark06_2"] = TickmarkKey.Tickmark06_22;
            styleTable["tickmark06_3"] = TickmarkKey.Tickmark06_32;
            styleTable["tickmark06_4"] = TickmarkKey.Tickmark06_42;
            styleTable["tickmark07_1"] = TickmarkKey.Tickmark07_12;
            styleTable["tickmark07_2"] = TickmarkKey.Tickmark07_22;
            styleTable["tickmark07_3"] = TickmarkKey.Tickmark07_32;
            styleTable["tickmark07_4"] = TickmarkKey.Tickmark07_42;
            styleTable["tickmark08_1"] = TickmarkKey.Tickmark08_12;
            styleTable["tickmark08_2"] = TickmarkKey.Tickmark08_22;
            styleTable["tickmark08_3"] = TickmarkKey.Tickmark08_32;
            styleTable["tickmark08_4"] = TickmarkKey.Tickmark08_42;
            styleTable["tickmark09_1"] = TickmarkKey.Tickmark09_12;
            styleTable["tickmark09_2"] = TickmarkKey.Tickmark09_22;
            styleTable["tickmark09_3"] = TickmarkKey.Tickmark09_32;
            styleTable["tickmark09_4"] = TickmarkKey.Tickmark09_42;
            styleTable["tickmark10_1"] = TickmarkKey.Tickmark10_12;
            styleTable["tickmark10_2"] = TickmarkKey.Tickmark10_22;
            styleTable["tickmark10_3"] = TickmarkKey.Tickmark10_32;
            styleTable["tickmark10_4"] = TickmarkKey.Tickmark10_42;
            styleTable["tickmark11_1"] = TickmarkKey.Tickmark11_12;
            styleTable["tickmark11_2"] = TickmarkKey.Tickmark11_22;
            styleTable["tickmark11_3"] = TickmarkKey.Tickmark11_32;
            styleTable["tickmark11_4"] = TickmarkKey.Tickmark11_42;
            styleTable["tickmark12_1"] = TickmarkKey.Tickmark12_12;
            styleTable["tickmark12_2"] = TickmarkKey.Tickmark12_22;
            styleTable["tickmark12_3"] = TickmarkKey.Tickmark12_32;
            styleTable["tickmark12_4"] = TickmarkKey.Tickmark12_42;
            styleTable["none"] = TickmarkKey.None2;
            TickmarkStyle.styleTable = styleTable;
        }

        /// <summary>
        /// Creates a style from its name; names that are not built in must exist in the resource library.
        /// </summary>
        public TickmarkStyle(string styleName)
        {
            if (styleName == null)
                throw new ArgumentNullException("styleName");
            if (styleName.Trim() == string.Empty)
                throw new ArgumentException("The style name should not be an empty string.", "styleName");

            name = styleName;

            if (styleTable == null)
            {
                lock (syncRoot)
                {
                    if (styleTable == null)
                        InitializeStyleTable();
                }
            }

            nativeValue = (Enum)styleTable[name.Trim().ToLowerInvariant()];

            if (!BuiltIn)
            {
                try
                {
                    ResourceLibrary.Current.ResolveStyle(this);
                }
                catch (Exception ex)
                {
                    throw new ArgumentException("The name of the style is not valid.", "styleName", ex);
                }
            }
        }

        private TickmarkStyle(string styleName, TickmarkKey key)
        {
            name = styleName;
            nativeValue = key;
        }

        /// <summary>
        /// Returns all the built-in styles.
        /// </summary>
        public static TickmarkStyle[] GetBuiltInStyles()
        {
            return (TickmarkStyle[])StyleUtils.GetStyleValues(typeof(TickmarkStyle)).ToArray(typeof(TickmarkStyle));
        }

        public static TickmarkStyle Tickmark01_1
        {
            get { return new TickmarkStyle("Tickmark01_1", TickmarkKey.Tickmark01_12); }
        }

        public static TickmarkStyle Tickmark01_2
        {
            get { return new TickmarkStyle("Tickmark01_2", TickmarkKey.Tickmark01_22); }
        }

        public static TickmarkStyle Tickmark01_3
        {
            get { return new TickmarkStyle("Tickmark01_3", TickmarkKey.Tickmark01_32); }
        }

        public static TickmarkStyle Tickmark01_4
        {
            get { return new TickmarkStyle("Tickmark01_4", TickmarkKey.Tickmark01_42); }
        }

        public static TickmarkStyle Tickmark02_1
        {
            get { return new TickmarkStyle("Tickmark02_1", TickmarkKey.Tickmark02_12); }
        }

        public static TickmarkStyle Tickmark02_2
        {
            get { return new TickmarkStyle("Tickmark02_2", TickmarkKey.Tickmark02_22); }
        }

        public static TickmarkStyle Tickmark02_3
        {
            get { return new TickmarkStyle("Tickmark02_3", TickmarkKey.Tickmark02_32); }
        }

        public static TickmarkStyle Tickmark02_4
        {
            get { return new TickmarkStyle("Tickmark02_4", TickmarkKey.Tickmark02_42); }
        }

        public static TickmarkStyle Tickmark03_1
        {
            get { return new TickmarkStyle("Tickmark03_1", TickmarkKey.Tickmark03_12); }
        }

        public static TickmarkStyle Tickmark03_2
        {
            get { return new TickmarkStyle("Tickmark03_2", TickmarkKey.Tickmark03_22); }
        }

        public static TickmarkStyle Tickmark03_3
        {
            get { return new TickmarkStyle("Tickmark03_3", TickmarkKey.Tickmark03_32); }
        }

        public static TickmarkStyle Tickmark03_4
        {
            get { return new TickmarkStyle("Tickmark03_4", TickmarkKey.Tickmark03_42); }
        }

        public static TickmarkStyle Tickmark04_1
        {
            get { return new TickmarkStyle("Tickmark04_1", TickmarkKey.Tickmark04_12); }
        }

        public static TickmarkStyle Tickmark04_2
        {
            get { return new TickmarkStyle("Tickmark04_2", TickmarkKey.Tickmark04_22); }
        }

        public static TickmarkStyle Tickmark04_3
        {
            get { return new TickmarkStyle("Tickmark04_3", TickmarkKey.Tickmark04_32); }
        }

        public static TickmarkStyle Tickmark04_4
        {
            get { return new TickmarkStyle("Tickmark04_4", TickmarkKey.Tickmark04_42); }
        }

        public static TickmarkStyle Tickmark05_1
        {
            get { return new TickmarkStyle("Tickmark05_1", TickmarkKey.Tickmark05_12); }
        }

        public static TickmarkStyle Tickmark05_2
        {
            get { return new TickmarkStyle("Tickmark05_2", TickmarkKey.Tickmark05_22); }
        }

        public static TickmarkStyle Tickmark05_3
        {
            get { return new TickmarkStyle("Tickmark05_3", TickmarkKey.Tickmark05_32); }
        }

        public static TickmarkStyle Tickmark05_4
        {
            get { return new TickmarkStyle("Tickmark05_4", TickmarkKey.Tickmark05_42); }
        }

        public static TickmarkStyle Tickmark06_1
        {
            get { return new TickmarkStyle("Tickmark06_1", TickmarkKey.Tickmark06_12); }
        }

        public static TickmarkStyle Tickmark06_2
        {
            get { return new TickmarkStyle("Tickmark06_2", TickmarkKey.Tickmark06_22); }
        }

        public static TickmarkStyle Tickmark06_3
        {
            get { return new TickmarkStyle("Tickmark06_3", TickmarkKey.Tickmark06_32); }
        }

        public static TickmarkStyle Tickmark06_4
        {
            get { return new TickmarkStyle("Tickmark06_4", TickmarkKey.Tickmark06_42); }
        }

        public static TickmarkStyle Tickmark07_1
        {
            get { return new TickmarkStyle("Tickmark07_1", TickmarkKey.Tickmark07_12); }
        }

        public static TickmarkStyle Tickmark07_2
        {
            get { return new TickmarkStyle("Tickmark07_2", TickmarkKey.Tickmark07_22); }
        }

        public static TickmarkStyle Tickmark07_3
        {
            get { return new TickmarkStyle("Tickmark07_3", TickmarkKey.Tickmark07_32); }
        }

        public static TickmarkStyle Tickmark07_4
        {
            get { return new TickmarkStyle("Tickmark07_4", TickmarkKey.Tickmark07_42); }
        }

        public static TickmarkStyle Tickmark08_1
        {
            get { return new TickmarkStyle("Tickmark08_1", TickmarkKey.Tickmark08_12); }
        }

        public static TickmarkStyle Tickmark08_2
        {
            get { return new TickmarkStyle("Tickmark08_2", TickmarkKey.Tickmark08_22); }
        }

        public static TickmarkStyle Tickmark08_3
        {
            get { return new TickmarkStyle("Tickmark08_3", TickmarkKey.Tickmark08_32); }
        }

        public static TickmarkStyle Tickmark08_4
        {
            get { return new TickmarkStyle("Tickmark08_4", TickmarkKey.Tickmark08_42); }
        }

        public static TickmarkStyle Tickmark09_1
        {
            get { return new TickmarkStyle("Tickmark09_1", TickmarkKey.Tickmark09_12); }
        }

        public static TickmarkStyle Tickmark09_2
        {
            get { return new TickmarkStyle("Tickmark09_2", TickmarkKey.Tickmark09_22); }
        }

        public static TickmarkStyle Tickmark09_3
        {
            get { return new TickmarkStyle("Tickmark09_3", TickmarkKey.Tickmark09_32); }
        }

        public static TickmarkStyle Tickmark09_4
        {
            get { return new TickmarkStyle("Tickmark09_4", TickmarkKey.Tickmark09_42); }
        }

        public static TickmarkStyle Tickmark10_1
        {
            get { return new TickmarkStyle("Tickmark10_1", TickmarkKey.Tickmark10_12); }
        }

        public static TickmarkStyle Tickmark10_2
        {
            get { return new TickmarkStyle("Tickmark10_2", TickmarkKey.Tickmark10_22); }
        }

        public static TickmarkStyle Tickmark10_3
        {
            get { return new TickmarkStyle("Tickmark10_3", TickmarkKey.Tickmark10_32); }
        }

        public static TickmarkStyle Tickmark10_4
        {
            get { return new TickmarkStyle("Tickmark10_4", TickmarkKey.Tickmark10_42); }
        }

        public static TickmarkStyle Tickmark11_1
        {
            get { return new TickmarkStyle("Tickmark11_1", TickmarkKey.Tickmark11_12); }
        }

        public static TickmarkStyle Tickmark11_2
        {
            get { return new TickmarkStyle("Tickmark11_2", TickmarkKey.Tickmark11_22); }
        }

        public static TickmarkStyle Tickmark11_3
        {
            get { return new TickmarkStyle("Tickmark11_3", TickmarkKey.Tickmark11_32); }
        }

        public static TickmarkStyle Tickmark11_4
        {
            get { return new TickmarkStyle("Tickmark11_4", TickmarkKey.Tickmark11_42); }
        }

        public static TickmarkStyle Tickmark12_1
        {
            get { return new TickmarkStyle("Tickmark12_1", TickmarkKey.Tickmark12_12); }
        }

        public static TickmarkStyle Tickmark12_2
        {
            get { return new TickmarkStyle("Tickmark12_2", TickmarkKey.Tickmark12_22); }
        }

        public static TickmarkStyle Tickmark12_3
        {
            get { return new TickmarkStyle("Tickmark12_3", TickmarkKey.Tickmark12_32); }
        }

        public static TickmarkStyle Tickmark12_4
        {
            get { return new TickmarkStyle("Tickmark12_4", TickmarkKey.Tickmark12_42); }
        }

        [BoolValue(true)]
        public static TickmarkStyle None
        {
            get { return new TickmarkStyle("None", TickmarkKey.None2); }
        }

        // A default instance has no name; it takes the first built-in style.
        private void EnsureInitialized()
        {
            if (name == null)
            {
                nativeValue = TickmarkKey.Tickmark01_12;
                name = Tickmark01_1.Name;
            }
        }

        /// <summary>
        /// Name of the style.
        /// </summary>
        public string Name
        {
            get
            {
                EnsureInitialized();
                return name;
            }
        }

        Enum IStyle.NativeStyleValue
        {
            get
            {
                EnsureInitialized();
                return nativeValue;
            }
        }

        /// <summary>
        /// Whether the style is one of the built-in styles.
        /// </summary>
        public bool BuiltIn
        {
            get { return nativeValue != null; }
        }

        public static bool operator ==(TickmarkStyle lhs, TickmarkStyle rhs)
        {
            return StyleUtils.SameName(lhs.Name, rhs.Name);
        }

        public static bool operator !=(TickmarkStyle lhs, TickmarkStyle rhs)
        {
            return !(lhs == rhs);
        }

        public override int GetHashCode()
        {
            return StyleUtils.GetNameHashCode(Name);
        }

        public static explicit operator string(TickmarkStyle style)
        {
            return style.Name;
        }

        public static implicit operator TickmarkStyle(string styleName)
        {
            return new TickmarkStyle(styleName);
        }

        public override bool Equals(object obj)
        {
            if (obj is string)
                return Name == (string)obj;
            else if (obj is TickmarkStyle)
                return this == (TickmarkStyle)obj;
            else
                return false;
        }

        public override string ToString()
        {
            return Name;
        }

        int IComparable.CompareTo(object obj)
        {
            if (obj is TickmarkStyle)
                return Name.CompareTo(((TickmarkStyle)obj).Name);
            else
                return Name.CompareTo(obj);
        }

        internal enum TickmarkKey
        {
            Tickmark01_12 = 0,
            Tickmark01_22 = 1,
            Tickmark01_32 = 2,
            Tickmark01_42 = 3,
            Tickmark02_12 = 4,
            Tickmark02_22 = 5,
            Tickmark02_32 = 6,
            Tickmark02_42 = 7,
            Tickmark03_12 = 8,
            Tickmark03_22 = 9,
            Tickmark03_32 = 10,
            Tickmark03_42 = 11,
            Tickmark04_12 = 12,
            Tickmark04_22 = 13,
            Tickmark04_32 = 14,
            Tickmark04_42 = 15,
            Tickmark05_12 = 16,
            Tickmark05_22 = 17,
            Tickmark05_32 = 18,
            Tickmark05_42 = 19,
            Tickmark06_12 = 20,
            Tickmark06_22 = 21,
            Tickmark06_32 = 22,
            Tickmark06_42 = 23,
            Tickmark07_12 = 24,
            Tickmark07_22 = 25,
            Tickmark07_32 = 26,
            Tickmark07_42 = 27,
            Tickmark08_12 = 28,
            Tickmark08_22 = 29,
            Tickmark08_32 = 30,
            Tickmark08_42 = 31,
            Tickmark09_12 = 32,
            Tickmark09_22 = 33,
            Tickmark09_32 = 34,
            Tickmark09_42 = 35,
            Tickmark10_12 = 36,
            Tickmark10_22 = 37,
            Tickmark10_32 = 38,
            Tickmark10_42 = 39,
            Tickmark11_12 = 40,
            Tickmark11_22 = 41,
            Tickmark11_32 = 42,
            Tickmark11_42 = 43,
            Tickmark12_12 = 44,
            Tickmark12_22 = 45,
            Tickmark12_32 = 46,
            Tickmark12_42 = 47,
            None2 = 48,
        }
    }
}
