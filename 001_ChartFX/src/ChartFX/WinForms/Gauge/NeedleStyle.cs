using System;
using System.Drawing.Design;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.Customization;

namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// Yet another factory type object. 
	/// Many radial indicators, which are meter indicator
	/// ingredients, need to have a graphical style, just
	/// like we have needle styles (to be specified in the
	/// appropriate style classifications)
	/// </summary>
	[TypeConverter(typeof(NeedleStyleConverter))]
	[CategoryList("Thin, Thick")]
	[Text("Needle")]
	public struct NeedleStyle : IStyle, IComparable
	{

		string _styleName;
		// The value that is the "engine parameter" 
		// for this style class.
		System.Enum _styleValue;


		static void
		InitStyles()
		{
			System.Collections.Hashtable _namedStyles = new System.Collections.Hashtable();

			_namedStyles["needle01"] = NeedleKind.Needle012;
			_namedStyles["needle02"] = NeedleKind.Needle022;
			_namedStyles["needle03"] = NeedleKind.Needle032;
			_namedStyles["needle04"] = NeedleKind.Needle042;
			_namedStyles["needle05"] = NeedleKind.Needle052;
			_namedStyles["needle06"] = NeedleKind.Needle062;
			_namedStyles["needle07"] = NeedleKind.Needle072;
			_namedStyles["needle08"] = NeedleKind.Needle082;
			_namedStyles["needle09"] = NeedleKind.Needle092;
			_namedStyles["needle10"] = NeedleKind.Needle102;
			_namedStyles["needle11"] = NeedleKind.Needle112;
			_namedStyles["needle12"] = NeedleKind.Needle122;
			_namedStyles["needle13"] = NeedleKind.Needle132;
			_namedStyles["needle14"] = NeedleKind.Needle142;
			_namedStyles["needle15"] = NeedleKind.Needle152;
			_namedStyles["needle16"] = NeedleKind.Needle162;
			_namedStyles["needle17"] = NeedleKind.Needle172;
			_namedStyles["needle18"] = NeedleKind.Needle182;
			_namedStyles["needle19"] = NeedleKind.Needle192;
			_namedStyles["needle20"] = NeedleKind.Needle202;

			_namedStyles["thickneedle01"] = NeedleKind.ThickNeedle012;
			_namedStyles["thickneedle02"] = NeedleKind.ThickNeedle022;
			_namedStyles["thickneedle03"] = NeedleKind.ThickNeedle032;
			_namedStyles["thickneedle04"] = NeedleKind.ThickNeedle042;
			_namedStyles["thickneedle05"] = NeedleKind.ThickNeedle052;
			_namedStyles["thickneedle06"] = NeedleKind.ThickNeedle062;
			_namedStyles["thickneedle07"] = NeedleKind.ThickNeedle072;
			_namedStyles["thickneedle08"] = NeedleKind.ThickNeedle082;
			_namedStyles["thickneedle09"] = NeedleKind.ThickNeedle092;
			_namedStyles["thickneedle10"] = NeedleKind.ThickNeedle102;
			_namedStyles["thickneedle11"] = NeedleKind.ThickNeedle112;
			_namedStyles["thickneedle12"] = NeedleKind.ThickNeedle122;

			System.Threading.Thread.MemoryBarrier();
			NeedleStyle._namedStyles = _namedStyles;
		}

		public NeedleStyle(string styleName)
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

		NeedleStyle(string styleName, NeedleKind styleValue)
		{

			_styleName = styleName;
			_styleValue = styleValue;

		}

		#region Style getting methods


		/// <summary>
		/// Get the needle styles from the safe attributes
		/// defined which is guaranteed to be there in the
		/// metadata given the known list of reserved names
		/// </summary>
		/// <returns>a list of defined needle styles</returns>
		public static NeedleStyle[]
		GetBuiltInStyles()
		{

			return (NeedleStyle[])StyleUtils.
				GetStyleValues(typeof(NeedleStyle)).ToArray(typeof(NeedleStyle));

		}

		#endregion


		#region Enumeration of built-in Needle styles
		[Index(0)]
		public static NeedleStyle Needle01
		{
			get { return new NeedleStyle("Needle01", NeedleKind.Needle012); }
		}

		public static NeedleStyle Needle02
		{
			get { return new NeedleStyle("Needle02", NeedleKind.Needle022); }
		}


		public static NeedleStyle Needle03
		{
			get { return new NeedleStyle("Needle03", NeedleKind.Needle032); }
		}


		public static NeedleStyle Needle04
		{
			get { return new NeedleStyle("Needle04", NeedleKind.Needle042); }
		}


		public static NeedleStyle Needle05
		{
			get { return new NeedleStyle("Needle05", NeedleKind.Needle052); }
		}


		public static NeedleStyle Needle06
		{
			get { return new NeedleStyle("Needle06", NeedleKind.Needle062); }
		}


		public static NeedleStyle Needle07
		{
			get { return new NeedleStyle("Needle07", NeedleKind.Needle072); }
		}


		public static NeedleStyle Needle08
		{
			get { return new NeedleStyle("Needle08", NeedleKind.Needle082); }
		}


		public static NeedleStyle Needle09
		{
			get { return new NeedleStyle("Needle09", NeedleKind.Needle092); }
		}


		public static NeedleStyle Needle10
		{
			get { return new NeedleStyle("Needle10", NeedleKind.Needle102); }
		}


		public static NeedleStyle Needle11
		{
			get { return new NeedleStyle("Needle11", NeedleKind.Needle112); }
		}


		public static NeedleStyle Needle12
		{
			get { return new NeedleStyle("Needle12", NeedleKind.Needle122); }
		}


		public static NeedleStyle Needle13
		{
			get { return new NeedleStyle("Needle13", NeedleKind.Needle132); }
		}


		public static NeedleStyle Needle14
		{
			get { return new NeedleStyle("Needle14", NeedleKind.Needle142); }
		}


		public static NeedleStyle Needle15
		{
			get { return new NeedleStyle("Needle15", NeedleKind.Needle152); }
		}


		public static NeedleStyle Needle16
		{
			get { return new NeedleStyle("Needle16", NeedleKind.Needle162); }
		}


		public static NeedleStyle Needle17
		{
			get { return new NeedleStyle("Needle17", NeedleKind.Needle172); }
		}


		public static NeedleStyle Needle18
		{
			get { return new NeedleStyle("Needle18", NeedleKind.Needle182); }
		}


		public static NeedleStyle Needle19
		{
			get { return new NeedleStyle("Needle19", NeedleKind.Needle192); }
		}


		public static NeedleStyle Needle20
		{
			get { return new NeedleStyle("Needle20", NeedleKind.Needle202); }
		}


		[Index(1)]
		public static NeedleStyle ThickNeedle01
		{
			get { return new NeedleStyle("ThickNeedle01", NeedleKind.ThickNeedle012); }
		}


		public static NeedleStyle ThickNeedle02
		{
			get { return new NeedleStyle("ThickNeedle02", NeedleKind.ThickNeedle022); }
		}


		public static NeedleStyle ThickNeedle03
		{
			get { return new NeedleStyle("ThickNeedle03", NeedleKind.ThickNeedle032); }
		}


		public static NeedleStyle ThickNeedle04
		{
			get { return new NeedleStyle("ThickNeedle04", NeedleKind.ThickNeedle042); }
		}


		public static NeedleStyle ThickNeedle05
		{
			get { return new NeedleStyle("ThickNeedle05", NeedleKind.ThickNeedle052); }
		}


		public static NeedleStyle ThickNeedle06
		{
			get { return new NeedleStyle("ThickNeedle06", NeedleKind.ThickNeedle062); }
		}


		public static NeedleStyle ThickNeedle07
		{
			get { return new NeedleStyle("ThickNeedle07", NeedleKind.ThickNeedle072); }
		}


		public static NeedleStyle ThickNeedle08
		{
			get { return new NeedleStyle("ThickNeedle08", NeedleKind.ThickNeedle082); }
		}


		public static NeedleStyle ThickNeedle09
		{
			get { return new NeedleStyle("ThickNeedle09", NeedleKind.ThickNeedle092); }
		}


		public static NeedleStyle ThickNeedle10
		{
			get { return new NeedleStyle("ThickNeedle10", NeedleKind.ThickNeedle102); }
		}


		public static NeedleStyle ThickNeedle11
		{
			get { return new NeedleStyle("ThickNeedle11", NeedleKind.ThickNeedle112); }
		}


		public static NeedleStyle ThickNeedle12
		{
			get { return new NeedleStyle("ThickNeedle12", NeedleKind.ThickNeedle122); }
		}

		#endregion

		void Init()
		{
			// If the value or the name were not initialized in the constructor
			// with a valid value then initialize to the default value.
			if (_styleName == null)
			{
				_styleValue = NeedleKind.Needle012;
				_styleName = Needle01.Name;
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


		public static bool operator ==( NeedleStyle lhs, NeedleStyle rhs )
		{
			return StyleUtils.SameName(lhs.Name, rhs.Name);
		}


		public static bool operator !=( NeedleStyle lhs, NeedleStyle rhs )
		{
			return !( lhs == rhs );
		}


		public override int GetHashCode()
		{
			return StyleUtils.GetNameHashCode(Name);
		}

		#region String/Style converter operations
		public static explicit operator string(NeedleStyle style)
		{
			return style.Name;
		}
		public static implicit operator NeedleStyle(string styleName)
		{
			return new NeedleStyle(styleName);
		}
		#endregion

		public override bool Equals(object obj)
		{
			if (obj is string)
				return Name == (string)obj;

			else if (obj is NeedleStyle)
				return this == (NeedleStyle)obj;

			return false;
		}

		public override string ToString()
		{
			return Name;
		}
		#region IComparable Members

		int System.IComparable.CompareTo(object obj)
		{
			if (obj is NeedleStyle)
				return Name.CompareTo(((NeedleStyle)obj).Name);

			return Name.CompareTo(obj);
		}

		#endregion

		internal enum NeedleKind
		{
			// Without thickness modifiers: 20
			Needle012,
			Needle022,
			Needle032,
			Needle042,
			Needle052,
			Needle062,
			Needle072,
			Needle082,
			Needle092,
			Needle102,
			Needle112,
			Needle122,
			Needle132,
			Needle142,
			Needle152,
			Needle162,
			Needle172,
			Needle182,
			Needle192,
			Needle202,
			ThickNeedle012,
			ThickNeedle022,
			ThickNeedle032,
			ThickNeedle042,
			ThickNeedle052,
			ThickNeedle062,
			ThickNeedle072,
			ThickNeedle082,
			ThickNeedle092,
			ThickNeedle102,
			ThickNeedle112,
			ThickNeedle122,
		}

		#region Style identifiers
		static System.Collections.Hashtable _namedStyles = null;
		static object _conch = new object();
		#endregion
	}
}
