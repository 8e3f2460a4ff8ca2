using System;
using System.Drawing.Design;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.Customization;

namespace ChartFX.WinForms.Gauge
{
	[Text("Radial Cap")]
	[TypeConverter(typeof(RadialCapStyleConverter))]
	[CategoryList("Fixed, Rotating")]
	public struct RadialCapStyle : IStyle, IComparable
	{
		string _styleName;
		System.Enum _styleValue;


		static void
		InitStyles()
		{
			System.Collections.Hashtable _namedStyles = new System.Collections.Hashtable();

			_namedStyles["cap01"] = RadialCapKind.Cap012;
			_namedStyles["cap02"] = RadialCapKind.Cap022;
			_namedStyles["cap03"] = RadialCapKind.Cap032;
			_namedStyles["cap04"] = RadialCapKind.Cap042;
			_namedStyles["cap05"] = RadialCapKind.Cap052;
			_namedStyles["cap06"] = RadialCapKind.Cap062;
			_namedStyles["cap07"] = RadialCapKind.Cap072;
			_namedStyles["cap08"] = RadialCapKind.Cap082;
			_namedStyles["cap09"] = RadialCapKind.Cap092;
			_namedStyles["cap10"] = RadialCapKind.Cap102;
			_namedStyles["cap11"] = RadialCapKind.Cap112;
			_namedStyles["cap12"] = RadialCapKind.Cap122;
			_namedStyles["cap13"] = RadialCapKind.Cap132;
			_namedStyles["cap14"] = RadialCapKind.Cap142;
			_namedStyles["cap15"] = RadialCapKind.Cap152;
			_namedStyles["cap16"] = RadialCapKind.Cap162;
			_namedStyles["cap17"] = RadialCapKind.Cap172;
			_namedStyles["cap18"] = RadialCapKind.Cap182;

			_namedStyles["rotatingcap01"] = RadialCapKind.RotatingCap012;
			_namedStyles["rotatingcap02"] = RadialCapKind.RotatingCap022;
			_namedStyles["rotatingcap03"] = RadialCapKind.RotatingCap032;

			RadialCapStyle._namedStyles = _namedStyles;
		}


		public RadialCapStyle(string styleName)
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

		RadialCapStyle(string styleName, RadialCapKind styleValue)
		{
			_styleName = styleName;
			_styleValue = styleValue;
		}

		public static RadialCapStyle[]
		GetBuiltInStyles()
		{
			return (RadialCapStyle[])StyleUtils.GetStyleValues(typeof(RadialCapStyle)).ToArray(typeof(RadialCapStyle));
		}

		[Index(0)]
		public static RadialCapStyle Cap01
		{
			get { return new RadialCapStyle("Cap01", RadialCapKind.Cap012); }
		}


		public static RadialCapStyle Cap02
		{
			get { return new RadialCapStyle("Cap02", RadialCapKind.Cap022); }
		}


		public static RadialCapStyle Cap03
		{
			get { return new RadialCapStyle("Cap03", RadialCapKind.Cap032); }
		}


		public static RadialCapStyle Cap04
		{
			get { return new RadialCapStyle("Cap04", RadialCapKind.Cap042); }
		}


		public static RadialCapStyle Cap05
		{
			get { return new RadialCapStyle("Cap05", RadialCapKind.Cap052); }
		}


		public static RadialCapStyle Cap06
		{
			get { return new RadialCapStyle("Cap06", RadialCapKind.Cap062); }
		}


		public static RadialCapStyle Cap07
		{
			get { return new RadialCapStyle("Cap07", RadialCapKind.Cap072); }
		}


		public static RadialCapStyle Cap08
		{
			get { return new RadialCapStyle("Cap08", RadialCapKind.Cap082); }
		}


		public static RadialCapStyle Cap09
		{
			get { return new RadialCapStyle("Cap09", RadialCapKind.Cap092); }
		}


		public static RadialCapStyle Cap10
		{
			get { return new RadialCapStyle("Cap10", RadialCapKind.Cap102); }
		}


		public static RadialCapStyle Cap11
		{
			get { return new RadialCapStyle("Cap11", RadialCapKind.Cap112); }
		}


		public static RadialCapStyle Cap12
		{
			get { return new RadialCapStyle("Cap12", RadialCapKind.Cap122); }
		}


		public static RadialCapStyle Cap13
		{
			get { return new RadialCapStyle("Cap13", RadialCapKind.Cap132); }
		}


		public static RadialCapStyle Cap14
		{
			get { return new RadialCapStyle("Cap14", RadialCapKind.Cap142); }
		}


		public static RadialCapStyle Cap15
		{
			get { return new RadialCapStyle("Cap15", RadialCapKind.Cap152); }
		}


		public static RadialCapStyle Cap16
		{
			get { return new RadialCapStyle("Cap16", RadialCapKind.Cap162); }
		}


		public static RadialCapStyle Cap17
		{
			get { return new RadialCapStyle("Cap17", RadialCapKind.Cap172); }
		}


		public static RadialCapStyle Cap18
		{
			get { return new RadialCapStyle("Cap18", RadialCapKind.Cap182); }
		}


		[Index(1)]
		public static RadialCapStyle RotatingCap01
		{
			get { return new RadialCapStyle("RotatingCap01", RadialCapKind.RotatingCap012); }
		}


		public static RadialCapStyle RotatingCap02
		{
			get { return new RadialCapStyle("RotatingCap02", RadialCapKind.RotatingCap022); }
		}


		public static RadialCapStyle RotatingCap03
		{
			get { return new RadialCapStyle("RotatingCap03", RadialCapKind.RotatingCap032); }
		}






		void Init()
		{
			// If the value or the name were not initialized in the constructor
			// with a valid value then initialize to the default value.
			if (_styleName == null)
			{
				_styleValue = RadialCapKind.Cap012;
				_styleName = Cap01.Name;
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


		public static bool operator ==(RadialCapStyle lhs, RadialCapStyle rhs)
		{
			return StyleUtils.SameName(lhs.Name, rhs.Name);
		}


		public static bool operator !=(RadialCapStyle lhs, RadialCapStyle rhs)
		{
			return !(lhs == rhs);
		}


		public override int GetHashCode()
		{
			return StyleUtils.GetNameHashCode(Name);
		}

		#region String/Style converter operations
		public static explicit operator string(RadialCapStyle style)
		{
			return style.Name;
		}
		public static implicit operator RadialCapStyle(string styleName)
		{
			return new RadialCapStyle(styleName);
		}
		#endregion

		public override bool Equals(object obj)
		{
			if (obj is string)
				return Name == (string)obj;

			else if (obj is RadialCapStyle)
				return this == (RadialCapStyle)obj;

			return false;
		}

		public override string ToString()
		{
			return Name;
		}
		#region IComparable Members

		int System.IComparable.CompareTo(object obj)
		{
			if (obj is RadialCapStyle)
				return Name.CompareTo(((RadialCapStyle)obj).Name);

			return Name.CompareTo(obj);
		}

		#endregion

		#region Public enumeration
		internal enum RadialCapKind
		{
			Cap012,
			Cap022,
			Cap032,
			Cap042,
			Cap052,
			Cap062,
			Cap072,
			Cap082,
			Cap092,
			Cap102,
			Cap112,
			Cap122,
			Cap132,
			Cap142,
			Cap152,
			Cap162,
			Cap172,
			Cap182,
			RotatingCap012,
			RotatingCap022,
			RotatingCap032
		}
		#endregion

		#region Style identifiers
		static volatile System.Collections.Hashtable _namedStyles = null;
		static object _conch = new object();
		#endregion
	}
}
