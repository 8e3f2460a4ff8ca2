using System;
using System.Reflection;
using System.Collections;

namespace ChartFX.WinForms.Gauge.Primitives {
	public class StyleUtils {
		private static void CheckStyleTypeIsValid(Type styleType) {
			if (styleType == null)
				throw new ArgumentNullException("styleType");
			else if (typeof(IStyle).IsAssignableFrom(styleType) == false)
				throw new ArgumentException(string.Format("\"{0}\" is not a type of style.", styleType), "styleType");
		}

		/// <summary>
		/// Whether two style names name the same style as the style tables look names up, ignoring
		/// case and surrounding spaces; the equality of every style type.
		/// </summary>
		internal static bool SameName(string name1, string name2) {
			return string.Compare(name1.Trim(), name2.Trim(), StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// The hash code of a style name that agrees with SameName.
		/// </summary>
		internal static int GetNameHashCode(string name) {
			return StringComparer.OrdinalIgnoreCase.GetHashCode(name.Trim());
		}

		internal static PropertyInfo [] GetStyleProperties(Type t) {
			return t.GetProperties(BindingFlags.Static | BindingFlags.Public);
		}

		internal static ArrayList GetStyleValues(Type t) {
			ArrayList values = new ArrayList();
			PropertyInfo[] aPi = GetStyleProperties(t);
			foreach (PropertyInfo pi in aPi)
				values.Add(pi.GetValue(null, new object[0]));

			return values;
		}

		/// <summary>
		/// Returns an array of the built-in styles of the specified style type.
		/// </summary>
		/// <param name="styleType">Type of desired style. Example: typeof(Pointer)</param>
		/// <returns>An array of the styles, empty if the specified style has no built-in style</returns>
		public static IStyle [] GetBuiltInStyles(Type styleType) {
			CheckStyleTypeIsValid(styleType);

			ArrayList values = GetStyleValues(styleType);
			return (IStyle[])values.ToArray(typeof(IStyle));
		}

		/// <summary>
		/// Create an instance of the specified style type and name.
		/// </summary>
		/// <param name="styleType">The style type (ex: typeof(Pointer)).</param>
		/// <param name="styleName">The desired style name or null for custom style.</param>
		public static IStyle CreateStyle(Type styleType, string styleName) {
			CheckStyleTypeIsValid(styleType);

			try {
				return (IStyle)styleType.GetConstructor(new Type[] {typeof(string)}).Invoke(new object[] {styleName});
				// throw the real exception if any
			} catch (TargetInvocationException e) {
				throw e.InnerException;
			}
		}
	}
}
