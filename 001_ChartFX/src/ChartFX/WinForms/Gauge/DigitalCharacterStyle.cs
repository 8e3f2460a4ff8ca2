using System;
using System.Collections;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge{
	/// <summary>
	/// Identifies if a <see cref="DigitalCharacter"/> shows its text representation in the form of a 7-segments LCD symbol, 14-segments LCD symbol, or LED font.
	/// </summary>
	[TypeConverter(typeof(DigitalCharacterStyleConverter))]
	[CategoryList("7-Segments, 14-Segments, Led")]
	[Text("Digital Character")]
	public struct DigitalCharacterStyle:IStyle{
		private static Hashtable styleMap=null;
		private static object syncRoot=new object();
		internal enum DigitalCharacterId{
			/// <summary>
			/// Style SevenSegments01.
			/// </summary>
			SevenSegments012,
			/// <summary>
			///  Style SevenSegments02.
			/// </summary>
			SevenSegments022,
			/// <summary>
			///  Style SevenSegments03.
			/// </summary>
			SevenSegments032,
			/// <summary>
			///  Style SevenSegments04.
			/// </summary>
			SevenSegments042,
			/// <summary>
			///  Style SevenSegments05.
			/// </summary>
			SevenSegments052,
			/// <summary>
			///  Style SevenSegments06.
			/// </summary>
			SevenSegments062,
			/// <summary>
			///  Style SevenSegments07.
			/// </summary>
			SevenSegments072,
			/// <summary>
			///  Style FourteenSegments01.
			/// </summary>
			FourteenSegments012,
			/// <summary>
			///  Style FourteenSegments02.
			/// </summary>
			FourteenSegments022,
			/// <summary>
			///  Style FourteenSegments03.
			/// </summary>
			FourteenSegments032,
			/// <summary>
			///  Style FourteenSegments04.
			/// </summary>
			FourteenSegments042,
			/// <summary>
			///  Style FourteenSegments05.
			/// </summary>
			FourteenSegments052,
			/// <summary>
			///  Style FourteenSegments06.
			/// </summary>
			FourteenSegments062,
			/// <summary>
			///  Style FourteenSegments07.
			/// </summary>
			FourteenSegments072,
			/// <summary>
			///  Style FourteenSegments08.
			/// </summary>
			FourteenSegments082,
			/// <summary>
			///  Style Led01.
			/// </summary>
			Led012,
			/// <summary>
			///  Style Led02.
			/// </summary>
			Led022,
			/// <summary>
			///  Style Led03.
			/// </summary>
			Led032,
			/// <summary>
			///  Style Led04.
			/// </summary>
			Led042,
			/// <summary>
			///  Style Led05.
			/// </summary>
			Led052,
			/// <summary>
			///  Style Led06.
			/// </summary>
			Led062,
			/// <summary>
			///  Style Led07.
			/// </summary>
			Led072,
			/// <summary>
			///  Style Led08.
			/// </summary>
			Led082
		}

		private static void InitializeStyleMap(){
			Hashtable styleMap=new Hashtable();

			styleMap["sevensegments01"]=DigitalCharacterId.SevenSegments012; styleMap["sevensegments02"]=DigitalCharacterId.SevenSegments022; styleMap["sevensegments03"]=DigitalCharacterId.SevenSegments032; styleMap["sevensegments04"]=DigitalCharacterId.SevenSegments042; styleMap["sevensegments05"]=DigitalCharacterId.SevenSegments052;
			styleMap["sevensegments06"]=DigitalCharacterId.SevenSegments062; styleMap["sevensegments07"]=DigitalCharacterId.SevenSegments072;

			styleMap["fourteensegments01"]=DigitalCharacterId.FourteenSegments012; styleMap["fourteensegments02"]=DigitalCharacterId.FourteenSegments022; styleMap["fourteensegments03"]=DigitalCharacterId.FourteenSegments032; styleMap["fourteensegments04"]=DigitalCharacterId.FourteenSegments042; styleMap["fourteensegments05"]=DigitalCharacterId.FourteenSegments052;
			styleMap["fourteensegments06"]=DigitalCharacterId.FourteenSegments062; styleMap["fourteensegments07"]=DigitalCharacterId.FourteenSegments072; styleMap["fourteensegments08"]=DigitalCharacterId.FourteenSegments082; 

			styleMap["led01"]=DigitalCharacterId.Led012; styleMap["led02"]=DigitalCharacterId.Led022; styleMap["led03"]=DigitalCharacterId.Led032;
			styleMap["led04"]=DigitalCharacterId.Led042; styleMap["led05"]=DigitalCharacterId.Led052; styleMap["led06"]=DigitalCharacterId.Led062; styleMap["led07"]=DigitalCharacterId.Led072; styleMap["led08"]=DigitalCharacterId.Led082;
			System.Threading.Thread.MemoryBarrier();
			DigitalCharacterStyle.styleMap=styleMap;
		}

		private string name;
		private Enum nativeStyle;

		/// <summary>
		/// Creates a new instance of <see cref="DigitalCharacterStyle"/> that identifies a custom style.
		/// </summary>
		/// <param name="styleName">Registered name of a custom style.</param>
		/// <exception cref="ArgumentNullException"><paramref name="styleName"/> is null.</exception>
		/// <exception cref="ArgumentException"><paramref name="styleName"/> is an empty string or the style name has not been registered in the <see cref="ResourceLibrary"/>.</exception>
		public DigitalCharacterStyle(string styleName){
			if(styleName==null)
				throw new ArgumentNullException("styleName");
			if(styleName.Trim()==string.Empty)
				throw new ArgumentException("The style name should not be an empty string.","styleName");

			name=styleName;

			if(styleMap==null){
				lock(syncRoot){
					if(styleMap==null)
						InitializeStyleMap();
				}
			}

			nativeStyle=(Enum)styleMap[name.Trim().ToLower()];
			if(!BuiltIn){
				try{
					ResourceLibrary.Current.ResolveStyle(this);
				}
				catch(Exception ex){
					throw new ArgumentException("The name of the style is not valid.","styleName",ex);
				}
			}
		}

		private DigitalCharacterStyle(string styleName,DigitalCharacterId style){
			name=styleName;
			nativeStyle=style;
		}

		/// <summary>
		/// Returns a list of all built-in character styles available.
		/// </summary>
		/// <returns>Returns a list of all built-in character styles available.</returns>
		public static DigitalCharacterStyle[] GetBuiltInStyles(){
			return (DigitalCharacterStyle[])StyleUtils.GetStyleValues(typeof(DigitalCharacterStyle)).ToArray(typeof(DigitalCharacterStyle));
		}

		/// <summary>
		/// Gets a value that identifies the built-in style SevenSegments01.
		/// </summary>
		[Index(0)]
		public static DigitalCharacterStyle SevenSegments01{get{return new DigitalCharacterStyle("SevenSegments01",DigitalCharacterId.SevenSegments012);}}

		/// <summary>
		/// Gets a value that identifies the built-in style SevenSegments02.
		/// </summary>
		public static DigitalCharacterStyle SevenSegments02{get{return new DigitalCharacterStyle("SevenSegments02",DigitalCharacterId.SevenSegments022);}}

		/// <summary>
		/// Gets a value that identifies the built-in style SevenSegments03.
		/// </summary>
		public static DigitalCharacterStyle SevenSegments03{get{return new DigitalCharacterStyle("SevenSegments03",DigitalCharacterId.SevenSegments032);}}
		/// <summary>
		/// Gets a value that identifies the built-in style SevenSegments04.
		/// </summary>
		public static DigitalCharacterStyle SevenSegments04{get{return new DigitalCharacterStyle("SevenSegments04",DigitalCharacterId.SevenSegments042);}}
		/// <summary>
		/// Gets a value that identifies the built-in style SevenSegments05.
		/// </summary>
		public static DigitalCharacterStyle SevenSegments05{get{return new DigitalCharacterStyle("SevenSegments05",DigitalCharacterId.SevenSegments052);}}
		/// <summary>
		/// Gets a value that identifies the built-in style SevenSegments06.
		/// </summary>
		public static DigitalCharacterStyle SevenSegments06{get{return new DigitalCharacterStyle("SevenSegments06",DigitalCharacterId.SevenSegments062);}}
		/// <summary>
		/// Gets a value that identifies the built-in style SevenSegments07.
		/// </summary>
		public static DigitalCharacterStyle SevenSegments07{get{return new DigitalCharacterStyle("SevenSegments07",DigitalCharacterId.SevenSegments072);}}


		/// <summary>
		/// Gets a value that identifies the built-in style FourteenSegments01.
		/// </summary>
		[Index(1)]
		public static DigitalCharacterStyle FourteenSegments01{get{return new DigitalCharacterStyle("FourteenSegments01",DigitalCharacterId.FourteenSegments012);}}
		
		/// <summary>
		/// Gets a value that identifies the built-in style FourteenSegments02.
		/// </summary>
		public static DigitalCharacterStyle FourteenSegments02{get{return new DigitalCharacterStyle("FourteenSegments02",DigitalCharacterId.FourteenSegments022);}}
		/// <summary>
		/// Gets a value that identifies the built-in style FourteenSegments03.
		/// </summary>
		public static DigitalCharacterStyle FourteenSegments03{get{return new DigitalCharacterStyle("FourteenSegments03",DigitalCharacterId.FourteenSegments032);}}
		/// <summary>
		/// Gets a value that identifies the built-in style FourteenSegments04.
		/// </summary>
		public static DigitalCharacterStyle FourteenSegments04{get{return new DigitalCharacterStyle("FourteenSegments04",DigitalCharacterId.FourteenSegments042);}}
		/// <summary>
		/// Gets a value that identifies the built-in style FourteenSegments05.
		/// </summary>
		public static DigitalCharacterStyle FourteenSegments05{get{return new DigitalCharacterStyle("FourteenSegments05",DigitalCharacterId.FourteenSegments052);}}
		/// <summary>
		/// Gets a value that identifies the built-in style FourteenSegments06.
		/// </summary>
		public static DigitalCharacterStyle FourteenSegments06{get{return new DigitalCharacterStyle("FourteenSegments06",DigitalCharacterId.FourteenSegments062);}}
		/// <summary>
		/// Gets a value that identifies the built-in style FourteenSegments07.
		/// </summary>
		public static DigitalCharacterStyle FourteenSegments07{get{return new DigitalCharacterStyle("FourteenSegments07",DigitalCharacterId.FourteenSegments072);}}
		/// <summary>
		/// Gets a value that identifies the built-in style FourteenSegments08.
		/// </summary>
		public static DigitalCharacterStyle FourteenSegments08{get{return new DigitalCharacterStyle("FourteenSegments08",DigitalCharacterId.FourteenSegments082);}}

		/// <summary>
		/// Gets a value that identifies the built-in style Led01.
		/// </summary>
		[Index(2)]
		public static DigitalCharacterStyle Led01{get{return new DigitalCharacterStyle("Led01",DigitalCharacterId.Led012);}}

		/// <summary>
		/// Gets a value that identifies the built-in style Led02.
		/// </summary>
		public static DigitalCharacterStyle Led02{get{return new DigitalCharacterStyle("Led02",DigitalCharacterId.Led022);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Led03.
		/// </summary>
		public static DigitalCharacterStyle Led03{get{return new DigitalCharacterStyle("Led03",DigitalCharacterId.Led032);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Led04.
		/// </summary>
		public static DigitalCharacterStyle Led04{get{return new DigitalCharacterStyle("Led04",DigitalCharacterId.Led042);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Led05.
		/// </summary>
		public static DigitalCharacterStyle Led05{get{return new DigitalCharacterStyle("Led05",DigitalCharacterId.Led052);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Led06.
		/// </summary>
		public static DigitalCharacterStyle Led06{get{return new DigitalCharacterStyle("Led06",DigitalCharacterId.Led062);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Led07.
		/// </summary>
		public static DigitalCharacterStyle Led07{get{return new DigitalCharacterStyle("Led07",DigitalCharacterId.Led072);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Led08.
		/// </summary>
		public static DigitalCharacterStyle Led08{get{return new DigitalCharacterStyle("Led08",DigitalCharacterId.Led082);}}

		private void EnsureInitialized(){
			if(name==null){
				nativeStyle=DigitalCharacterId.SevenSegments012;
				name=SevenSegments01.name;
			}
		}

		/// <summary>
		/// Gets the style name.
		/// </summary>
		public string Name{get{EnsureInitialized(); return name;}}
		Enum IStyle.NativeStyleValue{get{EnsureInitialized(); return nativeStyle;}}
		/// <summary>
		/// Returns true if the struct identifies a built-in style.
		/// </summary>
		public bool BuiltIn{get{return nativeStyle!=null;}}
		/// <summary>
		/// Determines if styles are equal.
		/// </summary>
		/// <param name="lhs">Left structure.</param>
		/// <param name="rhs">Right structure.</param>
		/// <returns>Returns if styles are equal.</returns>
		public static bool operator==(DigitalCharacterStyle lhs,DigitalCharacterStyle rhs){return StyleUtils.SameName(lhs.Name,rhs.Name);}
		/// <summary>
		/// Determines if styles are unequal.
		/// </summary>
		/// <param name="lhs">Left structure.</param>
		/// <param name="rhs">Right structure.</param>
		/// <returns>Returns if styles are unequal.</returns>
		public static bool operator!=(DigitalCharacterStyle lhs,DigitalCharacterStyle rhs){return !(lhs==rhs);}
		/// <summary>
		/// Returns a unique hashcode for the style.
		/// </summary>
		/// <returns>Returns the style hashcode.</returns>
		public override int GetHashCode(){return StyleUtils.GetNameHashCode(Name);}
		/// <summary>
		/// Converts the style structure to its string name.
		/// </summary>
		/// <param name="style">Style structure.</param>
		/// <returns>Returns the string name.</returns>
		public static explicit operator string(DigitalCharacterStyle style){return style.Name;}
		/// <summary>
		/// Converts the style name to its structure.
		/// </summary>
		/// <param name="styleName">Style name.</param>
		/// <returns>Returns the style structure.</returns>
		public static implicit operator DigitalCharacterStyle(string styleName){return new DigitalCharacterStyle(styleName);}
		/// <summary>
		/// Determines if the style is equal to the object.
		/// </summary>
		/// <param name="obj">Object that shoud be compared.</param>
		/// <returns>Returns true if the style is equal to the object.</returns>
		public override bool Equals(object obj){
			if(obj is string)
				return Name==(string)obj;
			else if(obj is DigitalCharacterStyle)
				return this==(DigitalCharacterStyle)obj;
			return false;
		}
		/// <summary>
		/// Returns the style name string.
		/// </summary>
		/// <returns>Returns the style name.</returns>
		public override string ToString(){return Name;}
		int IComparable.CompareTo(object obj){
			if(obj is DigitalCharacterStyle)
				return Name.CompareTo(((DigitalCharacterStyle)obj).Name);
			return Name.CompareTo(obj);
		}
	}
}
