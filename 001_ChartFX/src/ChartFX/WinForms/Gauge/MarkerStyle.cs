using System;
using System.Drawing.Design;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.Customization;

namespace ChartFX.WinForms.Gauge
{
	[Text("Marker")]
	[TypeConverter(typeof(MarkerStyleConverter))]
	public struct MarkerStyle : IStyle, IComparable
	{
		string _styleName;
		System.Enum _styleValue;


		static void
		InitStyles()
		{
			System.Collections.Hashtable _namedStyles = new System.Collections.Hashtable();

			_namedStyles["marker01"] = MarkerKind.Marker012;
			_namedStyles["marker02"] = MarkerKind.Marker022;
			_namedStyles["marker03"] = MarkerKind.Marker032;
			_namedStyles["marker04"] = MarkerKind.Marker042;
			_namedStyles["marker05"] = MarkerKind.Marker052;
			_namedStyles["marker06"] = MarkerKind.Marker062;
			_namedStyles["marker07"] = MarkerKind.Marker072;
			_namedStyles["marker08"] = MarkerKind.Marker082;
			_namedStyles["marker09"] = MarkerKind.Marker092;

			MarkerStyle._namedStyles = _namedStyles;
		}


		public MarkerStyle(string styleName)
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

		MarkerStyle(string styleName, MarkerKind styleValue)
		{
			_styleName = styleName;
			_styleValue = styleValue;
		}

		public static MarkerStyle[]
		GetBuiltInStyles()
		{
			return (MarkerStyle[])StyleUtils.GetStyleValues(typeof(MarkerStyle)).ToArray(typeof(MarkerStyle));
		}

		public static MarkerStyle Marker01
		{
			get { return new MarkerStyle("Marker01", MarkerKind.Marker012); }
		}


		public static MarkerStyle Marker02
		{
			get { return new MarkerStyle("Marker02", MarkerKind.Marker022); }
		}


		public static MarkerStyle Marker03
		{
			get { return new MarkerStyle("Marker03", MarkerKind.Marker032); }
		}


		public static MarkerStyle Marker04
		{
			get { return new MarkerStyle("Marker04", MarkerKind.Marker042); }
		}


		public static MarkerStyle Marker05
		{
			get { return new MarkerStyle("Marker05", MarkerKind.Marker052); }
		}


		public static MarkerStyle Marker06
		{
			get { return new MarkerStyle("Marker06", MarkerKind.Marker062); }
		}


		public static MarkerStyle Marker07
		{
			get { return new MarkerStyle("Marker07", MarkerKind.Marker072); }
		}


		public static MarkerStyle Marker08
		{
			get { return new MarkerStyle("Marker08", MarkerKind.Marker082); }
		}


		public static MarkerStyle Marker09
		{
			get { return new MarkerStyle("Marker09", MarkerKind.Marker092); }
		}

		void Init()
		{
			// If the value or the name were not initialized in the constructor
			// with a valid value then initialize to the default value.
			if (_styleName == null)
			{
				_styleValue = MarkerKind.Marker012;
				_styleName = Marker01.Name;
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


		public static bool operator ==(MarkerStyle lhs, MarkerStyle rhs)
		{
			return StyleUtils.SameName(lhs.Name, rhs.Name);
		}


		public static bool operator !=(MarkerStyle lhs, MarkerStyle rhs)
		{
			return !(lhs == rhs);
		}


		public override int GetHashCode()
		{
			return StyleUtils.GetNameHashCode(Name);
		}

		#region String/Style converter operations
		public static explicit operator string(MarkerStyle style)
		{
			return style.Name;
		}
		public static implicit operator MarkerStyle(string styleName)
		{
			return new MarkerStyle(styleName);
		}
		#endregion

		public override bool Equals(object obj)
		{
			if (obj is string)
				return Name == (string)obj;

			else if (obj is MarkerStyle)
				return this == (MarkerStyle)obj;

			return false;
		}

		public override string ToString()
		{
			return Name;
		}
		#region IComparable Members

		int System.IComparable.CompareTo(object obj)
		{
			if (obj is MarkerStyle)
				return Name.CompareTo(((MarkerStyle)obj).Name);

			return Name.CompareTo(obj);
		}

		#endregion

		#region Public enumeration
		internal enum MarkerKind
		{
			Marker012,
			Marker022,
			Marker032,
			Marker042,
			Marker052,
			Marker062,
			Marker072,
			Marker082,
			Marker092
		}
		#endregion

		#region Style identifiers
		static System.Collections.Hashtable _namedStyles = null;
		static object _conch = new object();
		#endregion
	}
}
