/*
 * Static helpers for the gauge control at design time, with no state kept between calls. Angle
 * functions bring degrees into range and turn points into angles. Resource helpers build names
 * from the namespace and assembly of the CharacterSets type. Property helpers drop duplicate or
 * unwanted descriptors before a property grid shows them. Other members load the gauge assembly by
 * its full name, read assembly folders from the registry, open a link through the shell and send
 * designer change notifications.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>
/// Provides internal items and methods that help to code. (internal)
/// </summary>
internal class AngleMath
{
	#region CONSTANTS

	public const string CultureNeutralSuffix = "Culture=neutral";
	public const string PublicKeyTokenSpec = "PublicKeyToken=a1878e2052c08dce";
	public const string CultureAndPublicKeyToken = CultureNeutralSuffix + ", " + PublicKeyTokenSpec;
	public const string GaugeAssemblyName = "DravoTec.Designer.Gauge";
	public const string GaugeDesignerName = GaugeAssemblyName;
	/// <summary>
	/// Joins the simple name with the culture and public key token but no version, and
	/// LoadGaugeAssembly passes this identity to Assembly.Load.
	/// </summary>
	public const string GaugeAssemblyFullName = GaugeAssemblyName + ", " + CultureAndPublicKeyToken;

	#endregion

	#region FUNCTIONS (INTERNAL)

	public static bool IsNumericType(Type value)
	{
		// Only these five exact types count as numeric, so long, byte, unsigned and nullable types
		// return false.
		return (value == typeof(float) || value == typeof(double) || value == typeof(int) ||
			value == typeof(decimal) || value == typeof(short));
	}

	public static Type GetCharacterSetsType()
	{
		return typeof(ChartFX.WinForms.Gauge.CharacterSets);
	}

	public static object Identity(object value)
	{
		return value;
	}

	public static Stream GetResourceStream(string name)
	{
		// Resources sit under the namespace of CharacterSets plus ".Res", so the name "Needle"
		// becomes "<namespace>.Res.Needle". GetManifestResourceStream returns null when no
		// resource has that name.
		string rn = string.Format("{0}.Res.{1}", AngleMath.GetCharacterSetsType().Namespace, name);
		return AngleMath.GetCharacterSetsType().Assembly.GetManifestResourceStream(rn);
	}

	public static Bitmap LoadBitmapResource(string name)
	{
		// The ".png" extension is added here, so callers pass the bare name. A missing resource
		// raises InvalidOperationException instead of passing a null stream on to Bitmap.
		Stream bs = GetResourceStream(string.Format("{0}.png", name));
		if (bs == null)
			throw new InvalidOperationException(string.Format("The image resource was not found. Name: {0} ", name));
		return new Bitmap(bs);
	}

	public static FrameworkKind GetFrameworkKind()
	{
		// Only a runtime with major version 1 gives RuntimeBehavior; every later runtime gives
		// ApiBehavior.
		return (Environment.Version.Major == 1) ? FrameworkKind.RuntimeBehavior : FrameworkKind.ApiBehavior;
	}

	public static float NormalizeAngle(double value)
	{
		// IEEERemainder gives a value between -180 and 180, and adding 360 to a negative value
		// puts the result in the range 0 to 360. For example, 370 gives 10, -90 gives 270, and 270
		// first gives -90 and then 270.
		double val = Math.IEEERemainder(value, 360d);
		if (val < 0d) val += 360d;
		return (float)val;
	}

	public static float NormalizeAngle(float value)
	{
		return NormalizeAngle((double)value);
	}

	public static float ModuloAngle(float value)
	{
		// Plus or minus 360 are returned unchanged so a full turn is not lost. Any other value
		// keeps the sign of the input: 370 gives 10, -370 gives -10 and 720 gives 0.
		if (value == 360f || value == -360f)
			return value;
		return value % 360f;
	}

	public static bool IsBindableProperty(PropertyDescriptor pd)
	{
		// The first matching attribute decides the result. The standard BindableAttribute is
		// matched by exact type, and an attribute whose type name is EldevexBindableAttribute is read
		// through its Bindable property by reflection. With neither attribute present the method
		// returns false.
		foreach (Attribute attr in pd.Attributes)
		{
			if (attr.GetType() == typeof(BindableAttribute))
			{
				BindableAttribute ba = (BindableAttribute)attr;
				return ba.Bindable;
			}

			if (attr.GetType().Name == "EldevexBindableAttribute")
			{
				PropertyInfo pi = attr.GetType().GetProperty("Bindable");
				return (bool)pi.GetValue(attr, null);
			}
		}
		return false;
	}

	public static Matrix CreateFlipYMatrix()
	{
		// Maps (x, y) to (x, -y) with no translation.
		return new Matrix(1f, 0f, 0f, -1f, 0f, 0f);
	}

	public static ResourceManager CreateResourceManager(string name)
	{
		Type tpUsed = AngleMath.GetCharacterSetsType();
		ResourceManager rm = new ResourceManager(string.Format("{0}.Res.{1}", tpUsed.Namespace, name), tpUsed.Assembly);
		// Lookups through this manager ignore the case of resource keys.
		rm.IgnoreCase = true;
		return rm;
	}

	public static int GetDecimalPlaces(float value)
	{
		// A positive result is the number of integer digits and a negative one marks the first
		// nonzero decimal, so 12.5 gives 2 and 0.05 gives -2.
		DecimalPlaceCounter ac = new DecimalPlaceCounter(value);
		return ac.GetDigitCount();
	}

	public static int GetDecimalPlaces(double value)
	{
		DecimalPlaceCounter ac = new DecimalPlaceCounter(value);
		return ac.GetDigitCount();
	}

	public static float GetAngleOfPoint(PointF point)
	{
		// Points on an axis are handled first so that Atan never divides by zero. The origin (0,
		// 0) falls into the first branch and gives 90.
		if (point.X == 0f)
			return ((point.Y >= 0f) ? 90 : 270);

		if (point.Y == 0f)
			return ((point.X >= 0f) ? 0 : 180);

		// Atan gives a value from -90 to 90. The quadrant tests below move it into 0 to 360: (1,1)
		// gives 45, (-1,1) gives -45+180=135, (-1,-1) gives 45+180=225, and (1,-1) gives
		// -45+360=315.
		float result = (float)(Math.Atan(point.Y / point.X) * (180 / Math.PI));

		if (point.X >= 0f && point.Y > 0f) { }
		else if (point.X < 0f && point.Y > 0f) result += 180f;
		else if (point.X < 0f && point.Y < 0f) result += 180f;
		else result += 360f;

		// A sum of exactly 360 is reported as 0, keeping the result below 360.
		return (result == 360f) ? 0 : result;
	}

	public static float GetReflectedAngle(float angle, AngleLimits direction)
	{
		float invertedAngle = 0f;

		switch (direction)
		{
			case AngleLimits.CounterClockwise:
				// Mirror about the X axis: 30 becomes -30, which normalizes to 330.
				invertedAngle = -angle;
				break;
			case AngleLimits.Clockwise:
				// Mirror about the Y axis: 30 becomes -30+180=150. Any direction other than these
				// two raises InvalidEnumArgumentException.
				invertedAngle = -angle + 180f;
				break;
			default:
				throw new InvalidEnumArgumentException();
		}

		return AngleMath.NormalizeAngle(invertedAngle);
	}

	public static void Swap(ref float first, ref float second)
	{
		float tmp = first;
		first = second;
		second = tmp;
	}

	public static void Swap(ref double first, ref double second)
	{
		double tmp = first;
		first = second;
		second = tmp;
	}

	public static Font CreateDefaultFont()
	{
		// The default font is the generic sans-serif family at 8 points.
		return CreateSansSerifFont(8f);
	}

	public static Font CreateSansSerifFont(float size)
	{
		return new System.Drawing.Font(FontFamily.GenericSansSerif, size);
	}

	public static void OpenUrl(string url, string nameForMsgBox)
	{
		try
		{
			Process proc = new Process();
			proc.StartInfo.FileName = url;
			// With shell execute on, Windows opens the URL in its registered handler, such as a
			// browser. Any failure shows a warning box naming nameForMsgBox instead of throwing.
			proc.StartInfo.UseShellExecute = true;
			proc.Start();
		}
		catch
		{
			MessageBox.Show(string.Format("Error when accessing {0}.", nameForMsgBox), "WebBrowser Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}

	public static void NotifyComponentChanged(IComponent comp)
	{
		// Does nothing when the component is null or not sited. The null member, old value and new
		// value report a change without naming a property.
		if (comp != null && comp.Site != null)
		{
			IComponentChangeService s = (IComponentChangeService)comp.Site.GetService(typeof(IComponentChangeService));
			if (s != null)
				s.OnComponentChanged(comp, null, null, null);
		}
	}

	public static DirectoryInfo[] GetAssemblyFolders()
	{
		RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\.NETFramework\AssemblyFolders");
		ArrayList directories = new ArrayList();

		if (rk != null)
		{
			foreach (string subKeyName in rk.GetSubKeyNames())
			{
				RegistryKey rkv = rk.OpenSubKey(subKeyName);
				// The default value of each subkey holds a folder path. Only string values that
				// name an existing directory are kept, and a missing root key gives an empty
				// array.
				object val = rkv.GetValue(null);
				if (val != null && val is string && System.IO.Directory.Exists((string)val))
					directories.Add(new DirectoryInfo((string)val));
				rkv.Close();
			}

			rk.Close();
		}

		return (DirectoryInfo[])directories.ToArray(typeof(DirectoryInfo));
	}

	public AngleMath() { }

	/// <summary>
	/// The length in the units of the transform's source space that the transform maps onto the
	/// given length, for example the local size of one device pixel.
	/// </summary>
	public static float Scale(float length, Matrix transform)
	{
		float[] elements = transform.Elements;
		double factor = Math.Sqrt(Math.Abs(elements[0] * elements[3] - elements[1] * elements[2]));
		return factor == 0d ? length : (float)(length / factor);
	}

	/// <summary>
	/// LowEnd on a display of fewer than 16 bits per pixel.
	/// </summary>
	public static TargetDevice GetTargetDevice()
	{
		Screen screen = Screen.PrimaryScreen;
		return (screen != null && screen.BitsPerPixel < 16) ? TargetDevice.LowEnd : TargetDevice.Default;
	}

	/// <summary>
	/// The object a proxy stands for, or the object itself.
	/// </summary>
	public static object UnwrapObject(object value)
	{
		ReflectionBinder binder = value as ReflectionBinder;
		return binder == null ? value : binder.Target();
	}

	/// <summary>
	/// The object whose property a type converter describes: the first one when several are
	/// selected.
	/// </summary>
	public static object GetAppearanceContainer(object instance)
	{
		object[] selection = instance as object[];
		return (selection != null && selection.Length > 0) ? selection[0] : instance;
	}

	public static Assembly LoadGaugeAssembly()
	{
		Assembly asm = null;
		try
		{
			// Any load failure, such as a missing or mismatched assembly, is rethrown as
			// InvalidOperationException with the original error as its inner exception.
			asm = Assembly.Load(GaugeAssemblyFullName);
		}
		catch (Exception ex)
		{
			throw new InvalidOperationException("Error when loading the assembly.", ex);
		}
		return asm;
	}

	private static string GetSimpleName(string propName)
	{
		// Lower-casing and trimming make " Value " and "value" compare equal.
		return propName.ToLower().Trim();
	}

	public static PropertyDescriptorCollection RemoveDuplicateProperties(PropertyDescriptorCollection props)
	{
		Hashtable lookTable = new Hashtable();
		ArrayList copyTable = new ArrayList();

		foreach (PropertyDescriptor prop in props)
		{
			string propName = prop.Name;

			// Names are compared case-sensitively. The first descriptor with a name wins, and the
			// original order is kept.
			if (lookTable.Contains(propName))
				continue;

			lookTable[propName] = prop;
			copyTable.Add(prop);
		}

		return new PropertyDescriptorCollection((PropertyDescriptor[])copyTable.ToArray(typeof(PropertyDescriptor)));
	}

	public static PropertyDescriptorCollection FilterProperties(
		PropertyDescriptorCollection props, StringCollection propsToRemove)
	{
		ArrayList copyTable = new ArrayList();

		StringCollection simpleNames = new StringCollection();
		foreach (string stritem in propsToRemove)
			simpleNames.Add(GetSimpleName(stritem));

		// The match uses DisplayName rather than Name, without regard to case or surrounding
		// spaces, so a renamed display name decides what is removed.
		foreach (PropertyDescriptor prop in props)
			if (!simpleNames.Contains(GetSimpleName(prop.DisplayName)))
				copyTable.Add(prop);

		return new PropertyDescriptorCollection((PropertyDescriptor[])copyTable.ToArray(typeof(PropertyDescriptor)));
	}

	public static PropertyDescriptorCollection FilterProperties(
		PropertyDescriptorCollection props, string propToRemove)
	{
		StringCollection singleItem = new StringCollection();
		singleItem.Add(propToRemove);

		return AngleMath.FilterProperties(props, singleItem);
	}

	public static bool IsInnerType(Type Type)
	{
		// The prefix test is case-sensitive and only looks at the simple type name.
		return Type.Name.StartsWith("Inner");
	}

	private static bool TypeFilter(Type Type, object compareWith)
	{
		string compareTo = (string)compareWith;
		return Type.Name == compareTo;
	}

	public static Type[] FindInterfacesByName(Type Type, string name)
	{
		// Matches interface names without their namespace, so interfaces with the same simple name
		// in different namespaces all match. The result is an empty array when no interface
		// matches.
		return Type.FindInterfaces(new TypeFilter(TypeFilter), name);
	}

	#endregion
}
