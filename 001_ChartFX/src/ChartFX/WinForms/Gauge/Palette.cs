using System;
using System.Collections;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge{
	/// <summary>
	/// Defines a palette that comprises a series of preset colors.
	/// </summary>
	[TypeConverter(typeof(PaletteConverter))]
	public struct Palette:IStyle{
		private static Hashtable styleMap=null;
		private static object syncRoot=new object();
		private static volatile bool styleMapReady=false;
		internal enum PaletteId{
			/// <summary>
			/// Style Default.
			/// </summary>
			Default2,
			/// <summary>
			/// Style Alternate.
			/// </summary>
			Alternate2,
			/// <summary>
			/// Style Autumn.
			/// </summary>
			Autumn2,
			/// <summary>
			/// Style BlackForest.
			/// </summary>
			BlackForest2,
			/// <summary>
			/// Style BrownSugar.
			/// </summary>
			BrownSugar2,
			/// <summary>
			/// Style ChartFX6.
			/// </summary>
			ChartFX62,
			/// <summary>
			/// Style Classic.
			/// </summary>
			Classic2,
			/// <summary>
			/// Style Colorful.
			/// </summary>
			Colorful2,
			/// <summary>
			/// Style DarkPastels.
			/// </summary>
			DarkPastels2,
			/// <summary>
			/// Style Earthtones.
			/// </summary>
			Earthtones2,
			/// <summary>
			/// Style HighContrast.
			/// </summary>
			HighContrast2,
			/// <summary>
			/// Style LilacsInMist.
			/// </summary>
			LilacsInMist2,
			/// <summary>
			/// Style Mesa.
			/// </summary>
			Mesa2,
			/// <summary>
			/// Style ModernBusiness.
			/// </summary>
			ModernBusiness2,
			/// <summary>
			/// Style NatureAdventure.
			/// </summary>
			NatureAdventure2,
			/// <summary>
			/// Style NatureSky.
			/// </summary>
			NatureSky2,
			/// <summary>
			/// Style Oceanica.
			/// </summary>
			Oceanica2,
			/// <summary>
			/// Style Professional.
			/// </summary>
			Professional2,
			/// <summary>
			/// Style RainyDay.
			/// </summary>
			RainyDay2,
			/// <summary>
			/// Style SandAndSky.
			/// </summary>
			SandAndSky2,
			/// <summary>
			/// Style Simple.
			/// </summary>
			Simple2,
			/// <summary>
			/// Style Slate.
			/// </summary>
			Slate2,
			/// <summary>
			/// Style SnowyPine.
			/// </summary>
			SnowyPine2,
			/// <summary>
			/// Style Vivid.
			/// </summary>
			Vivid2,
			/// <summary>
			/// Style Windows.
			/// </summary>
			Windows2
		}

		private static void InitializeStyleMap(){
			styleMap = new Hashtable();

			styleMap["default"]=PaletteId.Default2; styleMap["alternate"]=PaletteId.Alternate2; styleMap["chartfx6.alternate"]=PaletteId.Alternate2; styleMap["autumn"]=PaletteId.Autumn2; styleMap["schemes2.autumn"]=PaletteId.Autumn2; styleMap["blackforest"]=PaletteId.BlackForest2;
			styleMap["brownsugar"]=PaletteId.BrownSugar2; styleMap["schemes2.brown sugar"]=PaletteId.BrownSugar2; styleMap["chartfx6"]=PaletteId.ChartFX62; styleMap["chartfx6.chartfx6"]=PaletteId.ChartFX62; styleMap["classic"]=PaletteId.Classic2; styleMap["schemes.classic"]=PaletteId.Classic2; 
			styleMap["colorful"]=PaletteId.Colorful2; styleMap["schemes.colorful"]=PaletteId.Colorful2; styleMap["darkpastels"]=PaletteId.DarkPastels2; styleMap["darkpastels.pastels"]=PaletteId.DarkPastels2; styleMap["earthtones"]=PaletteId.Earthtones2; styleMap["chartfx6.earthtones"]=PaletteId.Earthtones2;
			styleMap["highcontrast"]=PaletteId.HighContrast2; styleMap["highcontrast.highcontrast"]=PaletteId.HighContrast2; styleMap["lilacsinmist"]=PaletteId.LilacsInMist2; styleMap["schemes3.lilacsin mist"]=PaletteId.LilacsInMist2; styleMap["mesa"]=PaletteId.Mesa2; styleMap["mesa.mesa"]=PaletteId.Mesa2;
			styleMap["modernbusiness"]=PaletteId.ModernBusiness2; styleMap["chartfx6.modernbusiness"]=PaletteId.ModernBusiness2; styleMap["natureadventure"]=PaletteId.NatureAdventure2; styleMap["nature.adventure"]=PaletteId.NatureAdventure2; styleMap["naturesky"]=PaletteId.NatureSky2; styleMap["nature.sky"]=PaletteId.NatureSky2;
			styleMap["oceanica"]=PaletteId.Oceanica2; styleMap["schemes2.oceanica"]=PaletteId.Oceanica2; styleMap["professional"]=PaletteId.Professional2; styleMap["schemes.professional"]=PaletteId.Professional2; styleMap["rainyday"]=PaletteId.RainyDay2; styleMap["schemes3.rainy day"]=PaletteId.RainyDay2;
			styleMap["sandandsky"]=PaletteId.SandAndSky2; styleMap["schemes3.sand & sky"]=PaletteId.SandAndSky2; styleMap["simple"]=PaletteId.Simple2; styleMap["schemes.simple"]=PaletteId.Simple2; styleMap["slate"]=PaletteId.Slate2; styleMap["schemes2.slate"]=PaletteId.Slate2;
			styleMap["snowypine"]=PaletteId.SnowyPine2; styleMap["schemes3.snowy pine"]=PaletteId.SnowyPine2; styleMap["vivid"]=PaletteId.Vivid2; styleMap["windows"]=PaletteId.Windows2; styleMap["chartfx6.windows"]=PaletteId.Windows2;
		}

		private string name;
		private Enum nativeStyle;

		/// <summary>
		/// Creates a new instance of <see cref="Palette"/> that identifies a custom style.
		/// </summary>
		/// <param name="styleName">Registered name of a custom style.</param>
		/// <exception cref="ArgumentNullException"><paramref name="styleName"/> is null.</exception>
		/// <exception cref="ArgumentException"><paramref name="styleName"/> is an empty string or the style name has not been registered in the <see cref="ResourceLibrary"/>.</exception>
		public Palette(string styleName){
			if(styleName==null)
				throw new ArgumentNullException("styleName");
			if(styleName.Trim()==string.Empty)
				throw new ArgumentException("The style name should not be an empty string.","styleName");

			name=styleName;
			
			if(!styleMapReady){
				lock(syncRoot){
					if(styleMap==null)
						InitializeStyleMap();
					styleMapReady=true;
				}
			}

			nativeStyle=(Enum)styleMap[name.Trim().ToLowerInvariant()];
			if(!BuiltIn){
				try{
					ResourceLibrary.Current.ResolveStyle(this);
				}
				catch(Exception ex){
					throw new ArgumentException("The name of the style is not valid.","styleName",ex);
				}
			}
		}

		private Palette(string styleName,PaletteId style){
			name=styleName;
			nativeStyle=style;
		}

		/// <summary>
		/// Returns a list of all built-in palettes available.
		/// </summary>
		/// <returns>Returns a list of all built-in palettes available.</returns>
		public static Palette[] GetBuiltInStyles(){
			return (Palette[])StyleUtils.GetStyleValues(typeof(Palette)).ToArray(typeof(Palette));
		}

		/// <summary>
		/// Gets a value that identifies the built-in style Default.
		/// </summary>
		public static Palette Default{get{return new Palette("Default",PaletteId.Default2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Alternate.
		/// </summary>
		public static Palette Alternate{get{return new Palette("Alternate",PaletteId.Alternate2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Autumn.
		/// </summary>
		public static Palette Autumn{get{return new Palette("Autumn",PaletteId.Autumn2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style BlackForest.
		/// </summary>
		public static Palette BlackForest{get{return new Palette("BlackForest",PaletteId.BlackForest2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style BrownSugar.
		/// </summary>
		public static Palette BrownSugar{get{return new Palette("BrownSugar",PaletteId.BrownSugar2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style ChartFX6.
		/// </summary>
		public static Palette ChartFX6{get{return new Palette("ChartFX6",PaletteId.ChartFX62);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Classic.
		/// </summary>
		public static Palette Classic{get{return new Palette("Classic",PaletteId.Classic2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Colorful.
		/// </summary>
		public static Palette Colorful{get{return new Palette("Colorful",PaletteId.Colorful2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style DarkPastels.
		/// </summary>
		public static Palette DarkPastels{get{return new Palette("DarkPastels",PaletteId.DarkPastels2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Earthtones.
		/// </summary>
		public static Palette Earthtones{get{return new Palette("Earthtones",PaletteId.Earthtones2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style HighContrast.
		/// </summary>
		public static Palette HighContrast{get{return new Palette("HighContrast",PaletteId.HighContrast2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style LilacsInMist.
		/// </summary>
		public static Palette LilacsInMist{get{return new Palette("LilacsInMist",PaletteId.LilacsInMist2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Mesa.
		/// </summary>
		public static Palette Mesa{get{return new Palette("Mesa",PaletteId.Mesa2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style ModernBusiness.
		/// </summary>
		public static Palette ModernBusiness{get{return new Palette("ModernBusiness",PaletteId.ModernBusiness2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style NatureAdventure.
		/// </summary>
		public static Palette NatureAdventure{get{return new Palette("NatureAdventure",PaletteId.NatureAdventure2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style NatureSky.
		/// </summary>
		public static Palette NatureSky{get{return new Palette("NatureSky",PaletteId.NatureSky2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Oceanica.
		/// </summary>
		public static Palette Oceanica{get{return new Palette("Oceanica",PaletteId.Oceanica2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Professional.
		/// </summary>
		public static Palette Professional{get{return new Palette("Professional",PaletteId.Professional2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style RainyDay.
		/// </summary>
		public static Palette RainyDay{get{return new Palette("RainyDay",PaletteId.RainyDay2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style SandAndSky.
		/// </summary>
		public static Palette SandAndSky{get{return new Palette("SandAndSky",PaletteId.SandAndSky2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Simple.
		/// </summary>
		public static Palette Simple{get{return new Palette("Simple",PaletteId.Simple2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Slate.
		/// </summary>
		public static Palette Slate{get{return new Palette("Slate",PaletteId.Slate2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style SnowyPine.
		/// </summary>
		public static Palette SnowyPine{get{return new Palette("SnowyPine",PaletteId.SnowyPine2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Vivid.
		/// </summary>
		public static Palette Vivid{get{return new Palette("Vivid",PaletteId.Vivid2);}}
		/// <summary>
		/// Gets a value that identifies the built-in style Windows.
		/// </summary>
		public static Palette Windows{get{return new Palette("Windows",PaletteId.Windows2);}}

		private void EnsureInitialized(){
			if(name==null){
				nativeStyle=PaletteId.Default2;
				name=Default.name;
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
		public static bool operator==(Palette lhs,Palette rhs){return StyleUtils.SameName(lhs.Name,rhs.Name);}
		/// <summary>
		/// Determines if styles are unequal.
		/// </summary>
		/// <param name="lhs">Left structure.</param>
		/// <param name="rhs">Right structure.</param>
		/// <returns>Returns if styles are unequal.</returns>
		public static bool operator!=(Palette lhs,Palette rhs){return !(lhs==rhs);}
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
		public static explicit operator string(Palette style){return style.Name;}
		/// <summary>
		/// Converts the style name to its structure.
		/// </summary>
		/// <param name="styleName">Style name.</param>
		/// <returns>Returns the style structure.</returns>
		public static implicit operator Palette(string styleName){return new Palette(styleName);}
		/// <summary>
		/// Determines if the style is equal to the object.
		/// </summary>
		/// <param name="obj">Object that shoud be compared.</param>
		/// <returns>Returns true if the style is equal to the object.</returns>
		public override bool Equals(object obj){
			if(obj is string)
				return Name==(string)obj;
			else if(obj is Palette)
				return this==(Palette)obj;
			return false;
		}
		/// <summary>
		/// Returns the style name string.
		/// </summary>
		/// <returns>Returns the style name.</returns>
		public override string ToString(){return Name;}
		int IComparable.CompareTo(object obj){
			if(obj is Palette)
				return Name.CompareTo(((Palette)obj).Name);
			return Name.CompareTo(obj);
		}
	}
}
