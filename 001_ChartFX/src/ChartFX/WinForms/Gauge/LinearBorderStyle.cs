using System;
using System.Collections;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge
{
    /// <summary>
    /// Style applied to the border of linear and thermometer gauges.
    /// </summary>
    [CategoryList("Linear, Thermometer")]
    [Text("Linear Border")]
    [TypeConverter(typeof(LinearBorderStyleConverter))]
    public struct LinearBorderStyle : IStyle
    {
        private string name;
        private Enum nativeValue;

        private static volatile Hashtable styleTable = null;
        private static object syncRoot = new object();

        private static void InitializeStyleTable()
        {
            Hashtable styleTable = new Hashtable();
            styleTable["linearborder01"] = LinearBorderKey.LinearBorder012;
            styleTable["linearborder02"] = LinearBorderKey.LinearBorder022;
            styleTable["linearborder03"] = LinearBorderKey.LinearBorder032;
            styleTable["linearborder04"] = LinearBorderKey.LinearBorder042;
            styleTable["linearborder05"] = LinearBorderKey.LinearBorder052;
            styleTable["linearborder06"] = LinearBorderKey.LinearBorder062;
            styleTable["linearborder07"] = LinearBorderKey.LinearBorder072;
            styleTable["linearborder08"] = LinearBorderKey.LinearBorder082;
            styleTable["linearborder09"] = LinearBorderKey.LinearBorder092;
            styleTable["linearborder10"] = LinearBorderKey.LinearBorder102;
            styleTable["linearborder11"] = LinearBorderKey.LinearBorder112;
            styleTable["linearborder12"] = LinearBorderKey.LinearBorder122;
            styleTable["linearborder13"] = LinearBorderKey.LinearBorder132;
            styleTable["linearborder14"] = LinearBorderKey.LinearBorder142;
            styleTable["linearborder15"] = LinearBorderKey.LinearBorder152;
            styleTable["linearborder16"] = LinearBorderKey.LinearBorder162;
            styleTable["linearborder17"] = LinearBorderKey.LinearBorder172;
            styleTable["linearborder18"] = LinearBorderKey.LinearBorder182;
            styleTable["thermometer01"] = LinearBorderKey.Thermometer012;
            styleTable["thermometer02"] = LinearBorderKey.Thermometer022;
            styleTable["thermometer03"] = LinearBorderKey.Thermometer032;
            LinearBorderStyle.styleTable = styleTable;
        }

        /// <summary>
        /// Creates a style from its name; names that are not built in must exist in the resource library.
        /// </summary>
        public LinearBorderStyle(string styleName)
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

        private LinearBorderStyle(string styleName, LinearBorderKey key)
        {
            name = styleName;
            nativeValue = key;
        }

        /// <summary>
        /// Returns all the built-in styles.
        /// </summary>
        public static LinearBorderStyle[] GetBuiltInStyles()
        {
            return (LinearBorderStyle[])StyleUtils.GetStyleValues(typeof(LinearBorderStyle)).ToArray(typeof(LinearBorderStyle));
        }

        [Index(0)]
        public static LinearBorderStyle LinearBorder01
        {
            get { return new LinearBorderStyle("LinearBorder01", LinearBorderKey.LinearBorder012); }
        }

        public static LinearBorderStyle LinearBorder02
        {
            get { return new LinearBorderStyle("LinearBorder02", LinearBorderKey.LinearBorder022); }
        }

        public static LinearBorderStyle LinearBorder03
        {
            get { return new LinearBorderStyle("LinearBorder03", LinearBorderKey.LinearBorder032); }
        }

        public static LinearBorderStyle LinearBorder04
        {
            get { return new LinearBorderStyle("LinearBorder04", LinearBorderKey.LinearBorder042); }
        }

        public static LinearBorderStyle LinearBorder05
        {
            get { return new LinearBorderStyle("LinearBorder05", LinearBorderKey.LinearBorder052); }
        }

        public static LinearBorderStyle LinearBorder06
        {
            get { return new LinearBorderStyle("LinearBorder06", LinearBorderKey.LinearBorder062); }
        }

        public static LinearBorderStyle LinearBorder07
        {
            get { return new LinearBorderStyle("LinearBorder07", LinearBorderKey.LinearBorder072); }
        }

        public static LinearBorderStyle LinearBorder08
        {
            get { return new LinearBorderStyle("LinearBorder08", LinearBorderKey.LinearBorder082); }
        }

        public static LinearBorderStyle LinearBorder09
        {
            get { return new LinearBorderStyle("LinearBorder09", LinearBorderKey.LinearBorder092); }
        }

        public static LinearBorderStyle LinearBorder10
        {
            get { return new LinearBorderStyle("LinearBorder10", LinearBorderKey.LinearBorder102); }
        }

        public static LinearBorderStyle LinearBorder11
        {
            get { return new LinearBorderStyle("LinearBorder11", LinearBorderKey.LinearBorder112); }
        }

        public static LinearBorderStyle LinearBorder12
        {
            get { return new LinearBorderStyle("LinearBorder12", LinearBorderKey.LinearBorder122); }
        }

        public static LinearBorderStyle LinearBorder13
        {
            get { return new LinearBorderStyle("LinearBorder13", LinearBorderKey.LinearBorder132); }
        }

        public static LinearBorderStyle LinearBorder14
        {
            get { return new LinearBorderStyle("LinearBorder14", LinearBorderKey.LinearBorder142); }
        }

        public static LinearBorderStyle LinearBorder15
        {
            get { return new LinearBorderStyle("LinearBorder15", LinearBorderKey.LinearBorder152); }
        }

        public static LinearBorderStyle LinearBorder16
        {
            get { return new LinearBorderStyle("LinearBorder16", LinearBorderKey.LinearBorder162); }
        }

        public static LinearBorderStyle LinearBorder17
        {
            get { return new LinearBorderStyle("LinearBorder17", LinearBorderKey.LinearBorder172); }
        }

        public static LinearBorderStyle LinearBorder18
        {
            get { return new LinearBorderStyle("LinearBorder18", LinearBorderKey.LinearBorder182); }
        }

        [Index(1)]
        public static LinearBorderStyle Thermometer01
        {
            get { return new LinearBorderStyle("Thermometer01", LinearBorderKey.Thermometer012); }
        }

        public static LinearBorderStyle Thermometer02
        {
            get { return new LinearBorderStyle("Thermometer02", LinearBorderKey.Thermometer022); }
        }

        public static LinearBorderStyle Thermometer03
        {
            get { return new LinearBorderStyle("Thermometer03", LinearBorderKey.Thermometer032); }
        }

        // A default instance has no name; it takes the first built-in style.
        private void EnsureInitialized()
        {
            if (name == null)
            {
                nativeValue = LinearBorderKey.LinearBorder012;
                name = LinearBorder01.Name;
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

        public static bool operator ==(LinearBorderStyle lhs, LinearBorderStyle rhs)
        {
            return StyleUtils.SameName(lhs.Name, rhs.Name);
        }

        public static bool operator !=(LinearBorderStyle lhs, LinearBorderStyle rhs)
        {
            return !(lhs == rhs);
        }

        public override int GetHashCode()
        {
            return StyleUtils.GetNameHashCode(Name);
        }

        public static explicit operator string(LinearBorderStyle style)
        {
            return style.Name;
        }

        public static implicit operator LinearBorderStyle(string styleName)
        {
            return new LinearBorderStyle(styleName);
        }

        public override bool Equals(object obj)
        {
            if (obj is string)
                return Name == (string)obj;
            else if (obj is LinearBorderStyle)
                return this == (LinearBorderStyle)obj;
            else
                return false;
        }

        public override string ToString()
        {
            return Name;
        }

        int IComparable.CompareTo(object obj)
        {
            if (obj is LinearBorderStyle)
                return Name.CompareTo(((LinearBorderStyle)obj).Name);
            else
                return Name.CompareTo(obj);
        }

        internal enum LinearBorderKey
        {
            LinearBorder012 = 0,
            LinearBorder022 = 1,
            LinearBorder032 = 2,
            LinearBorder042 = 3,
            LinearBorder052 = 4,
            LinearBorder062 = 5,
            LinearBorder072 = 6,
            LinearBorder082 = 7,
            LinearBorder092 = 8,
            LinearBorder102 = 9,
            LinearBorder112 = 10,
            LinearBorder122 = 11,
            LinearBorder132 = 12,
            LinearBorder142 = 13,
            LinearBorder152 = 14,
            LinearBorder162 = 15,
            LinearBorder172 = 16,
            LinearBorder182 = 17,
            Thermometer012 = 18,
            Thermometer022 = 19,
            Thermometer032 = 20,
        }
    }
}
