using System;
using System.ComponentModel;
using System.Drawing.Design;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.Customization;

namespace ChartFX.WinForms.Gauge
{
	[Text("Filler")]
	[TypeConverter(typeof(FillerStyleConverter))]
	[CategoryList("Filler, Repeater")]
	public struct FillerStyle : IStyle, IComparable
	{
		string _styleName;
		System.Enum _styleValue;


		static void
		InitStyles()
		{
			System.Collections.Hashtable namedStyles = new System.Collections.Hashtable();

			namedStyles["filler01"] = FillerKind.Filler012;
			namedStyles["filler02"] = FillerKind.Filler022;
			namedStyles["filler03"] = FillerKind.Filler032;
			namedStyles["filler04"] = FillerKind.Filler042;
			namedStyles["filler05"] = FillerKind.Filler052;
			namedStyles["filler06"] = FillerKind.Filler062;
			namedStyles["filler07"] = FillerKind.Filler072;
			namedStyles["filler08"] = FillerKind.Filler082;
			namedStyles["filler09"] = FillerKind.Filler092;
			namedStyles["filler10"] = FillerKind.Filler102;
			namedStyles["filler11"] = FillerKind.Filler112;
			namedStyles["filler12"] = FillerKind.Filler122;

			namedStyles["repeater01"] = FillerKind.Repeater012;
			namedStyles["repeater02"] = FillerKind.Repeater022;
			namedStyles["repeater03"] = FillerKind.Repeater032;
			namedStyles["repeater04"] = FillerKind.Repeater042;
			namedStyles["repeater05"] = FillerKind.Repeater052;
			namedStyles["repeater06"] = FillerKind.Repeater062;
			namedStyles["repeater07"] = FillerKind.Repeater072;
			namedStyles["repeater08"] = FillerKind.Repeater082;
			namedStyles["repeater09"] = FillerKind.Repeater092;
			namedStyles["repeater10"] = FillerKind.Repeater102;

			_namedStyles = namedStyles;
		}


		public FillerStyle(string styleName)
		{
			if (null == styleName)
				throw new System.ArgumentNullException("styleName");

			if (styleName.Trim() == String.Empty)
				throw new System.ArgumentException("The style name should not be an empty string.", "styleName");

			_styleName = styleName;

			if (null == _namedStyles)
			{
				lock (_conch)
				{
					if (null == _namedStyles)
						InitStyles();
				}
			}

			_styleValue = (System.Enum)_namedStyles[_styleName.Trim().ToLower()];

			if (!BuiltIn)
			{
				// We have to check the user have defined an style
				// by accessing the method ResolveStyle from a style library.

				try
				{
					ResourceLibrary.Current.ResolveStyle(this);
				}
				catch (Exception e)
				{
					throw new ArgumentException("The name of the style is not valid.", "styleName", e);
				}
			}
		}

		FillerStyle(string styleName, FillerKind styleValue)
		{
			_styleName = styleName;
			_styleValue = styleValue;
		}

		public static FillerStyle[]
		GetBuiltInStyles()
		{
			return (FillerStyle[])StyleUtils.GetStyleValues(typeof(FillerStyle)).ToArray(typeof(FillerStyle));
		}

		[Index(0)]
		public static FillerStyle Filler01
		{
			get { return new FillerStyle("Filler01", FillerKind.Filler012); }
		}


		public static FillerStyle Filler02
		{
			get { return new FillerStyle("Filler02", FillerKind.Filler022); }
		}


		public static FillerStyle Filler03
		{
			get { return new FillerStyle("Filler03", FillerKind.Filler032); }
		}


		public static FillerStyle Filler04
		{
			get { return new FillerStyle("Filler04", FillerKind.Filler042); }
		}


		public static FillerStyle Filler05
		{
			get { return new FillerStyle("Filler05", FillerKind.Filler052); }
		}


		public static FillerStyle Filler06
		{
			get { return new FillerStyle("Filler06", FillerKind.Filler062); }
		}


		public static FillerStyle Filler07
		{
			get { return new FillerStyle("Filler07", FillerKind.Filler072); }
		}


		public static FillerStyle Filler08
		{
			get { return new FillerStyle("Filler08", FillerKind.Filler082); }
		}


		public static FillerStyle Filler09
		{
			get { return new FillerStyle("Filler09", FillerKind.Filler092); }
		}


		public static FillerStyle Filler10
		{
			get { return new FillerStyle("Filler10", FillerKind.Filler102); }
		}


		public static FillerStyle Filler11
		{
			get { return new FillerStyle("Filler11", FillerKind.Filler112); }
		}


		public static FillerStyle Filler12
		{
			get { return new FillerStyle("Filler12", FillerKind.Filler122); }
		}

		[Index(1)]
		public static FillerStyle Repeater01
		{
			get { return new FillerStyle("Repeater01", FillerKind.Repeater012); }
		}


		public static FillerStyle Repeater02
		{
			get { return new FillerStyle("Repeater02", FillerKind.Repeater022); }
		}


		public static FillerStyle Repeater03
		{
			get { return new FillerStyle("Repeater03", FillerKind.Repeater032); }
		}


		public static FillerStyle Repeater04
		{
			get { return new FillerStyle("Repeater04", FillerKind.Repeater042); }
		}


		public static FillerStyle Repeater05
		{
			get { return new FillerStyle("Repeater05", FillerKind.Repeater052); }
		}


		public static FillerStyle Repeater06
		{
			get { return new FillerStyle("Repeater06", FillerKind.Repeater062); }
		}


		public static FillerStyle Repeater07
		{
			get { return new FillerStyle("Repeater07", FillerKind.Repeater072); }
		}


		public static FillerStyle Repeater08
		{
			get { return new FillerStyle("Repeater08", FillerKind.Repeater082); }
		}


		public static FillerStyle Repeater09
		{
			get { return new FillerStyle("Repeater09", FillerKind.Repeater092); }
		}


		public static FillerStyle Repeater10
		{
			get { return new FillerStyle("Repeater10", FillerKind.Repeater102); }
		}


		void Init()
		{
			// If the value or the name were not initialized in the constructor
			// with a valid value then initialize to the default value.
			if (_styleName == null)
			{
				_styleValue = FillerKind.Filler012;
				_styleName = Filler01.Name;
			}
		}

		public string Name
		{
			get
			{
				Init();
				return _styleName;
			}
		}

		/// <summary>
		/// While this class is externally defined as an IStyle object, 
		/// we know the actual value is an engine parameter. 
		/// We can unbox it because we are sure
		/// here we have a meter style value this functions
		/// is not publicly available
		/// </summary>
		System.Enum IStyle.NativeStyleValue
		{
			get
			{
				Init();
				return _styleValue;
			}
		}

		public bool BuiltIn
		{
			get { return null != _styleValue; }
		}


		public static bool operator ==(FillerStyle lhs, FillerStyle rhs)
		{
			return StyleUtils.SameName(lhs.Name, rhs.Name);
		}


		public static bool operator !=(FillerStyle lhs, FillerStyle rhs)
		{
			return !(lhs == rhs);
		}


		public override int GetHashCode()
		{
			return StyleUtils.GetNameHashCode(Name);
		}

		#region String/Style converter operations
		public static explicit operator string(FillerStyle style)
		{
			return style.Name;
		}
		public static implicit operator FillerStyle(string styleName)
		{
			return new FillerStyle(styleName);
		}
		#endregion

		public override bool Equals(object obj)
		{
			if (obj is string)
				return Name == (string)obj;

			else if (obj is FillerStyle)
				return this == (FillerStyle)obj;

			return false;
		}

		public override string ToString()
		{
			return Name;
		}
		#region IComparable Members

		int System.IComparable.CompareTo(object obj)
		{
			if (obj is FillerStyle)
				return Name.CompareTo(((FillerStyle)obj).Name);

			return Name.CompareTo(obj);
		}

		#endregion

		#region Public enumeration
		internal enum FillerKind
		{
			Filler012,
			Filler022,
			Filler032,
			Filler042,
			Filler052,
			Filler062,
			Filler072,
			Filler082,
			Filler092,
			Filler102,
			Filler112,
			Filler122,
			Repeater012,
			Repeater022,
			Repeater032,
			Repeater042,
			Repeater052,
			Repeater062,
			Repeater072,
			Repeater082,
			Repeater092,
			Repeater102
		}
		#endregion

		#region Style identifiers
		static volatile System.Collections.Hashtable _namedStyles = null;
		static object _conch = new object();
		#endregion
	}
}
