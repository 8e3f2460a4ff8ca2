/*
 * Names a border style for round gauges. The name is either one of a fixed set of built-in styles,
 * found by a case-insensitive lookup in a shared table, or another name that the current resource
 * library must resolve. Each value carries its name and, for built-ins, an enumeration value, and
 * BuiltIn is true exactly when that enumeration value is present. The static properties return a
 * new value for each built-in style, strings convert implicitly through the checking constructor,
 * and equality, hashing, comparison and ToString all work on the stored name. A
 * default-initialized value takes the first built-in style's table key when its name is first
 * read.
 */
using System;
using System.Collections;
using System.ComponentModel;

using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge
{
    /// <summary>
    /// The three CategoryList entries line up with the Index(0), Index(1) and Index(2) attributes
    /// on the first style of each group below.
    /// </summary>
    [Text("Radial Border"), CategoryList("Circular, Semi-Circular, Rectangular")]
    [TypeConverter(typeof(RadialBorderStyleConverter))]
    public struct RadialBorderStyle : IStyle
    {
        /// <summary>
        /// Built-in style identifiers; each member name adds a trailing 2 to its public name, so
        /// CircularBorder01 maps to CircularBorder012. The first member has the underlying value 0,
        /// which EnsureName relies on.
        /// </summary>
        internal enum BorderStyleKind
        {
            CircularBorder012, CircularBorder022, CircularBorder032, CircularBorder042, CircularBorder052,
            CircularBorder062, CircularBorder072, CircularBorder082, CircularBorder092, CircularBorder102,
            CircularBorder112, CircularBorder122, CircularBorder132, CircularBorder142, CircularBorder152,
            CircularBorder162, CircularBorder172, CircularBorder182, CircularBorder192,
            SemiCircularBorder012, SemiCircularBorder022, SemiCircularBorder032, SemiCircularBorder042, SemiCircularBorder052, SemiCircularBorder062, SemiCircularBorder072,
            RectangularBorder012, RectangularBorder022, RectangularBorder032, RectangularBorder042
        }

        #region radial border table

        /// <summary>
        /// Maps lowercase public names to BorderStyleKind values. It is built on the first
        /// string-based construction and then shared by all values.
        /// </summary>
        static Hashtable s_styleTable = null;
        /// <summary>
        /// Lock object guarding the one-time table build.
        /// </summary>
        static object s_syncRoot = new object();

        #endregion

        /// <summary>
        /// The name exactly as the caller gave it, case and spacing kept; only the lookup key is
        /// trimmed and lowercased.
        /// </summary>
        private string m_name;
        /// <summary>
        /// Boxed BorderStyleKind for built-in styles and null for names not in the table; BuiltIn
        /// tests exactly this field.
        /// </summary>
        private Enum m_nativeValue;

        /// <summary>
        /// Keys must be the trimmed, lowercase form of the public names, because the constructor
        /// lowercases before the lookup. A style added to the enumeration needs an entry here, or
        /// it cannot be found by name.
        /// </summary>
        private static void InitializeStyleTable()
        {
            Hashtable s_styleTable = new Hashtable();
            s_styleTable["circularborder01"] = BorderStyleKind.CircularBorder012;
            s_styleTable["circularborder02"] = BorderStyleKind.CircularBorder022;
            s_styleTable["circularborder03"] = BorderStyleKind.CircularBorder032;
            s_styleTable["circularborder04"] = BorderStyleKind.CircularBorder042;
            s_styleTable["circularborder05"] = BorderStyleKind.CircularBorder052;
            s_styleTable["circularborder06"] = BorderStyleKind.CircularBorder062;
            s_styleTable["circularborder07"] = BorderStyleKind.CircularBorder072;
            s_styleTable["circularborder08"] = BorderStyleKind.CircularBorder082;
            s_styleTable["circularborder09"] = BorderStyleKind.CircularBorder092;
            s_styleTable["circularborder10"] = BorderStyleKind.CircularBorder102;
            s_styleTable["circularborder11"] = BorderStyleKind.CircularBorder112;
            s_styleTable["circularborder12"] = BorderStyleKind.CircularBorder122;
            s_styleTable["circularborder13"] = BorderStyleKind.CircularBorder132;
            s_styleTable["circularborder14"] = BorderStyleKind.CircularBorder142;
            s_styleTable["circularborder15"] = BorderStyleKind.CircularBorder152;
            s_styleTable["circularborder16"] = BorderStyleKind.CircularBorder162;
            s_styleTable["circularborder17"] = BorderStyleKind.CircularBorder172;
            s_styleTable["circularborder18"] = BorderStyleKind.CircularBorder182;
            s_styleTable["circularborder19"] = BorderStyleKind.CircularBorder192;

            s_styleTable["semicircularborder01"] = BorderStyleKind.SemiCircularBorder012;
            s_styleTable["semicircularborder02"] = BorderStyleKind.SemiCircularBorder022;
            s_styleTable["semicircularborder03"] = BorderStyleKind.SemiCircularBorder032;
            s_styleTable["semicircularborder04"] = BorderStyleKind.SemiCircularBorder042;
            s_styleTable["semicircularborder05"] = BorderStyleKind.SemiCircularBorder052;
            s_styleTable["semicircularborder06"] = BorderStyleKind.SemiCircularBorder062;
            s_styleTable["semicircularborder07"] = BorderStyleKind.SemiCircularBorder072;

            s_styleTable["rectangularborder01"] = BorderStyleKind.RectangularBorder012;
            s_styleTable["rectangularborder02"] = BorderStyleKind.RectangularBorder022;
            s_styleTable["rectangularborder03"] = BorderStyleKind.RectangularBorder032;
            s_styleTable["rectangularborder04"] = BorderStyleKind.RectangularBorder042;
            System.Threading.Thread.MemoryBarrier();
            RadialBorderStyle.s_styleTable = s_styleTable;
        }

        /// <summary>
        /// Rejects null and blank names, then looks up the trimmed, lowercased name, so "
        /// CircularBorder03 " finds CircularBorder032 while Name keeps the spaces. A name missing
        /// from the table leaves the native value null and is passed to
        /// ResourceLibrary.Current.ResolveStyle. Any exception that call throws becomes an
        /// ArgumentException with the original as its inner exception.
        /// </summary>
        public RadialBorderStyle(string styleName)
        {
            if (styleName == null)
                throw new ArgumentNullException("styleName");
            if (styleName.Trim() == String.Empty)
                throw new ArgumentException("The style name should not be an empty string.",
                    "styleName");

            m_name = styleName;
            // Tested again inside the lock, so two threads arriving together build the table only
            // once.
            if (s_styleTable == null)
            {
                lock (s_syncRoot)
                {
                    if (s_styleTable == null) InitializeStyleTable();
                }
            }
            m_nativeValue = (Enum) s_styleTable[m_name.Trim().ToLower()];
            if (!BuiltIn)
            {
                try
                {
                    ResourceLibrary.Current.ResolveStyle(this);
                }
                catch (Exception ex)
                {
                    throw new ArgumentException("The name of the style is not valid.", "styleName",
                        ex);
                }
            }
        }

        /// <summary>
        /// Used by the static properties; it sets the name and native value directly, without
        /// touching the table or the resource library.
        /// </summary>
        private RadialBorderStyle(string name, BorderStyleKind nativeValue)
        {
            m_name = name;
            m_nativeValue = nativeValue;
        }

        /// <summary>
        /// Returns the built-in styles that StyleUtils collects from this type, as a typed array.
        /// </summary>
        public static RadialBorderStyle[] GetBuiltInStyles()
        {
            return (RadialBorderStyle[]) StyleUtils.GetStyleValues(typeof (RadialBorderStyle)).ToArray(typeof (RadialBorderStyle));
        }

        /// <summary>
        /// Each static property builds a new value on every read; because equality is by name,
        /// repeated reads still compare equal.
        /// </summary>
        [Index(0)]
        public static RadialBorderStyle CircularBorder01
        {
            get
            {
                return new RadialBorderStyle("CircularBorder01",
                    BorderStyleKind.CircularBorder012);
            }
        }

        public static RadialBorderStyle CircularBorder02
        {
            get
            {
                return new RadialBorderStyle("CircularBorder02",
                    BorderStyleKind.CircularBorder022);
            }
        }

        public static RadialBorderStyle CircularBorder03
        {
            get
            {
                return new RadialBorderStyle("CircularBorder03",
                    BorderStyleKind.CircularBorder032);
            }
        }

        public static RadialBorderStyle CircularBorder04
        {
            get
            {
                return new RadialBorderStyle("CircularBorder04",
                    BorderStyleKind.CircularBorder042);
            }
        }

        public static RadialBorderStyle CircularBorder05
        {
            get
            {
                return new RadialBorderStyle("CircularBorder05",
                    BorderStyleKind.CircularBorder052);
            }
        }

        public static RadialBorderStyle CircularBorder06
        {
            get
            {
                return new RadialBorderStyle("CircularBorder06",
                    BorderStyleKind.CircularBorder062);
            }
        }

        public static RadialBorderStyle CircularBorder07
        {
            get
            {
                return new RadialBorderStyle("CircularBorder07",
                    BorderStyleKind.CircularBorder072);
            }
        }

        public static RadialBorderStyle CircularBorder08
        {
            get
            {
                return new RadialBorderStyle("CircularBorder08",
                    BorderStyleKind.CircularBorder082);
            }
        }

        public static RadialBorderStyle CircularBorder09
        {
            get
            {
                return new RadialBorderStyle("CircularBorder09",
                    BorderStyleKind.CircularBorder092);
            }
        }

        public static RadialBorderStyle CircularBorder10
        {
            get
            {
                return new RadialBorderStyle("CircularBorder10",
                    BorderStyleKind.CircularBorder102);
            }
        }

        public static RadialBorderStyle CircularBorder11
        {
            get
            {
                return new RadialBorderStyle("CircularBorder11",
                    BorderStyleKind.CircularBorder112);
            }
        }

        public static RadialBorderStyle CircularBorder12
        {
            get
            {
                return new RadialBorderStyle("CircularBorder12",
                    BorderStyleKind.CircularBorder122);
            }
        }

        public static RadialBorderStyle CircularBorder13
        {
            get
            {
                return new RadialBorderStyle("CircularBorder13",
                    BorderStyleKind.CircularBorder132);
            }
        }

        public static RadialBorderStyle CircularBorder14
        {
            get
            {
                return new RadialBorderStyle("CircularBorder14",
                    BorderStyleKind.CircularBorder142);
            }
        }

        public static RadialBorderStyle CircularBorder15
        {
            get
            {
                return new RadialBorderStyle("CircularBorder15",
                    BorderStyleKind.CircularBorder152);
            }
        }

        public static RadialBorderStyle CircularBorder16
        {
            get
            {
                return new RadialBorderStyle("CircularBorder16",
                    BorderStyleKind.CircularBorder162);
            }
        }

        public static RadialBorderStyle CircularBorder17
        {
            get
            {
                return new RadialBorderStyle("CircularBorder17",
                    BorderStyleKind.CircularBorder172);
            }
        }

        public static RadialBorderStyle CircularBorder18
        {
            get
            {
                return new RadialBorderStyle("CircularBorder18",
                    BorderStyleKind.CircularBorder182);
            }
        }

        public static RadialBorderStyle CircularBorder19
        {
            get
            {
                return new RadialBorderStyle("CircularBorder19",
                    BorderStyleKind.CircularBorder192);
            }
        }

        [Index(1)]
        public static RadialBorderStyle SemiCircularBorder01
        {
            get
            {
                return new RadialBorderStyle("SemiCircularBorder01",
                    BorderStyleKind.SemiCircularBorder012);
            }
        }

        public static RadialBorderStyle SemiCircularBorder02
        {
            get
            {
                return new RadialBorderStyle("SemiCircularBorder02",
                    BorderStyleKind.SemiCircularBorder022);
            }
        }

        public static RadialBorderStyle SemiCircularBorder03
        {
            get
            {
                return new RadialBorderStyle("SemiCircularBorder03",
                    BorderStyleKind.SemiCircularBorder032);
            }
        }

        public static RadialBorderStyle SemiCircularBorder04
        {
            get
            {
                return new RadialBorderStyle("SemiCircularBorder04",
                    BorderStyleKind.SemiCircularBorder042);
            }
        }

        public static RadialBorderStyle SemiCircularBorder05
        {
            get
            {
                return new RadialBorderStyle("SemiCircularBorder05",
                    BorderStyleKind.SemiCircularBorder052);
            }
        }

        public static RadialBorderStyle SemiCircularBorder06
        {
            get
            {
                return new RadialBorderStyle("SemiCircularBorder06",
                    BorderStyleKind.SemiCircularBorder062);
            }
        }

        public static RadialBorderStyle SemiCircularBorder07
        {
            get
            {
                return new RadialBorderStyle("SemiCircularBorder07",
                    BorderStyleKind.SemiCircularBorder072);
            }
        }

        [Index(2)]
        public static RadialBorderStyle RectangularBorder01
        {
            get
            {
                return new RadialBorderStyle("RectangularBorder01",
                    BorderStyleKind.RectangularBorder012);
            }
        }

        public static RadialBorderStyle RectangularBorder02
        {
            get
            {
                return new RadialBorderStyle("RectangularBorder02",
                    BorderStyleKind.RectangularBorder022);
            }
        }

        public static RadialBorderStyle RectangularBorder03
        {
            get
            {
                return new RadialBorderStyle("RectangularBorder03",
                    BorderStyleKind.RectangularBorder032);
            }
        }

        public static RadialBorderStyle RectangularBorder04
        {
            get
            {
                return new RadialBorderStyle("RectangularBorder04",
                    BorderStyleKind.RectangularBorder042);
            }
        }

        /// <summary>
        /// A default-initialized struct has neither a name nor a native value. This sets the native
        /// value to the first enumeration member and the name to that of the built-in style
        /// CircularBorder01.
        /// </summary>
        private void EnsureName()
        {
            if (m_name == null)
            {
                m_nativeValue = BorderStyleKind.CircularBorder012;
                m_name = CircularBorder01.Name;
            }
        }

        #region IStyle Members

        /// <summary>
        /// Reads go through EnsureName, so a default value reports the first built-in key rather
        /// than null.
        /// </summary>
        public string Name
        { 
            get
            {
                EnsureName();
                return m_name; 
            }
        }

        /// <summary>
        /// Explicit interface member, reachable only through IStyle; it also fills in a default
        /// value before returning.
        /// </summary>
        Enum IStyle.NativeStyleValue
        {
            get
            {
                EnsureName();
                return m_nativeValue;
            }
        }

        /// <summary>
        /// True when the name was found in the table or the value came from a static property, and
        /// false for a name resolved by the resource library. For a default value it stays false
        /// until Name or the native value has been read.
        /// </summary>
        public bool BuiltIn
        {
            get { return m_nativeValue != null; }
        }

        #endregion

        #region == != operators, GetHashCode()

        /// <summary>
        /// Compares stored names as the style table looks them up, ignoring case and surrounding
        /// spaces: values built from "circularborder01" and "CircularBorder01" are equal.
        /// </summary>
        public static bool operator
            ==(RadialBorderStyle lhs, RadialBorderStyle rhs)
        {
            return StyleUtils.SameName(lhs.Name, rhs.Name);
        }

        public static bool operator
            !=(RadialBorderStyle lhs, RadialBorderStyle rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Hashes the same name that equality compares, so equal values get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return StyleUtils.GetNameHashCode(Name);
        }

        #endregion

        #region conversion operators

        public static explicit operator
            string(RadialBorderStyle style)
        {
            return style.Name;
        }

        /// <summary>
        /// Goes through the checking constructor, so converting null, a blank string or a name that
        /// cannot be resolved throws.
        /// </summary>
        public static implicit operator
            RadialBorderStyle(string styleName)
        {
            return new RadialBorderStyle(styleName);
        }

        #endregion

        /// <summary>
        /// Also equals a plain string holding the same name; any other type, and null, gives false.
        /// </summary>
        public override bool
            Equals(object obj)
        {
            if (obj is string)
                return Name == (string) obj;
            else if (obj is RadialBorderStyle)
                return this == (RadialBorderStyle) obj;
            return false;
        }

        /// <summary>
        /// Returns Name, so a default value prints as the first built-in key.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #region IComparable Members

        /// <summary>
        /// Other styles are ordered by name. Anything else is passed to string.CompareTo, which
        /// returns 1 for null and throws ArgumentException for an object that is not a string.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            if (obj is RadialBorderStyle)
                return Name.CompareTo(((RadialBorderStyle)obj).Name);
            return Name.CompareTo(obj);
        }

        #endregion
    }
}
