/*
 * Static helpers for the gauge's Windows Forms layer. They cover rectangle and size arithmetic,
 * colour parsing and shading, and image drawing. They also fill combo boxes, parse strings, dates
 * and booleans, create objects from type names, look up versions, and wrap the user32 clipboard
 * and window-scrolling calls. The class holds no state, so every method works only on its
 * arguments. The colour methods form a chain: GetDarkShades and GetLightShades scale channels by
 * eighths, GetShadeColors joins them, and StepBrightness and FillAndFrameRectangle pick from the
 * results. DrawImageInRect hands its Tinted mode to DrawTintedImage.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using SysaVo.ChartFX.Base;

/// <summary>
/// Defines various WinForms-specific utility methods.
/// </summary>
internal class AssemblyNameFormatter
{
	internal const double MaxValue = double.MaxValue;
	internal const double MinValue = -1.79769313486231E+308;
	internal const short ShortZero = 0;
	internal const short ShortOne = 1;
	internal const short ShortTwo = 2;
	internal const short ShortThree = 3;
	internal const short ShortFour = 4;
	internal const short ShortFive = 5;
	internal const int DefaultSpacing = 8;

	internal const string DefaultFontName = "Arial";
	/// <summary>
	/// Alias for ControlStyles.DoubleBuffer, so setting this sets the DoubleBuffer style flag.
	/// </summary>
	internal const ControlStyles OptimizedDoubleBuffer = ControlStyles.DoubleBuffer;

	private AssemblyNameFormatter()
	{
	}

	internal static void CopyRectangle(out Rectangle dest, ref Rectangle src)
	{
		dest = src;
	}

	/// <summary>
	/// Multiplies in 64 bits before dividing, so the intermediate product cannot overflow int:
	/// 1,000,000 × 3,000 / 1,000 gives 3,000,000 although the product exceeds int range. The
	/// quotient truncates toward zero.
	/// </summary>
	internal static int MulDiv(int number, int numerator, int denominator)
	{
		long result = (long) number*numerator;

		return (int) (result/denominator);
	}

	internal static void SwapInts(ref int first, ref int second)
	{
		int tmp = first;
		first = second;
		second = tmp;
	}

	internal static void SwapPoints(ref Point first, ref Point second)
	{
		Point tmp = first;
		first = second;
		second = tmp;
	}

	internal static void SwapDoubles(ref double first, ref double second)
	{
		double tmp = first;
		first = second;
		second = tmp;
	}

	internal static Font CreateDefaultFont()
	{
		return new Font(DefaultFontName, 8.0f, FontStyle.Regular);
	}

	/// <summary>
	/// Reads at most maxDigits digits of text from index position, in base 16 when isHex is true and base 10
	/// otherwise, and stops at the first character outside that base. position is left on the next
	/// unread character, so consecutive calls walk along the string. Example: on "#1A2B3C" with position
	/// = 1 and maxDigits = 2, '1' gives 1, then 'A' gives 1×16+10 = 26, and position ends at 3.
	/// </summary>
	internal static int ParseHexDigits(string text, ref int position, int maxDigits, bool isHex)
	{
		int result = 0;
		int radix = isHex ? 16 : 10;

		int i = 0;

		while(i < maxDigits)
		{
			char ch = text[position];

			if (ch >= '0' && ch <= '9')
				result = result * radix + (ch - '0');
			else if (isHex)
			{
				if (ch >= 'A' && ch <= 'F')
					result = result * radix + (ch - 'A' + 10);
				else if (ch >= 'a' && ch <= 'f')
					result = result * radix + (ch - 'a' + 10);
				else
					break;
			}
			else
				break;

			++i;
			++position;
		}

		return result;
	}

	internal static Color ParseColor(string text)
	{
		string trimmedHex = text.Trim();

		// Only a leading '#' selects hex parsing; anything else is looked up as a colour name
		// using the untrimmed string.
		if (trimmedHex[0]!='#')
			return ColorFromName(text);

		// len counts the digits after '#'. Eight means AARRGGBB with explicit alpha, six means
		// RRGGBB with alpha 255, and any other count yields black. Example: "#80FF0000" gives
		// alpha 128, red 255, green 0, blue 0.
		int len = trimmedHex.Length - 1;
		int i = 1;

		int a;

		if (len == 8)
			a = ParseHexDigits(trimmedHex, ref i, 2, true);
		else if (len == 6)
			a = 255;
		else
			return Color.Black;

		// i is passed by ref, so each call consumes the next two digits.
		int r = ParseHexDigits(trimmedHex, ref i, 2, true);
		int g = ParseHexDigits(trimmedHex, ref i, 2, true);
		int b = ParseHexDigits(trimmedHex, ref i, 2, true);

		return AssemblyNameFormatter.ColorFromArgb(a, r, g, b);
	}
        
	internal static Point GetEmptyPoint(string value)
	{
		return Point.Empty;
	}

	internal static string GetAssemblyName(System.Reflection.Assembly assembly, bool fullName)
	{
		string a = assembly.FullName;

		// With fullName false the full name is cut at the first comma, keeping only the simple name.
		if (fullName == false)
		{
			int where = a.IndexOf(',');

			if (where != -1)
				a = a.Substring(0, where);
		}

		return a;
	}

	/// <summary>
	/// Round-trips the bit of flags selected by mask through pers.Serialize as a bool, leaving the
	/// other bits untouched. When positive is false the stored bool is the inverse of the bit. After
	/// Serialize, which may overwrite useV, the bit is set exactly when useV equals positive. Example:
	/// flags = 0b0101, mask = 0b0100, positive true gives useV true; if Serialize keeps it the result is
	/// 0b0101, and if it writes false the result is 0b0001.
	/// </summary>
	internal static uint SerializeFlag(IPersistBase pers, string name, uint flags, uint mask, bool defaultValue, bool positive)
	{
		bool useV;

		useV = (flags & mask) != 0;

		if (positive == false)
			useV = !useV;

		pers.Serialize(name, ref useV, defaultValue);

		if (useV==false)
			positive = !positive;

		if (positive)
			return flags | mask;
		else
			return flags & (~mask);
	}

	/// <summary>
	/// Grows maxSize in place to the larger width and, separately, the larger height.
	/// </summary>
	internal static void MaxSize(Size size, ref Size maxSize)
	{
		if (size.Width > maxSize.Width)
			maxSize.Width = size.Width;
		if (size.Height > maxSize.Height)
			maxSize.Height = size.Height;
	}

	internal static void DrawImageInRect(IGraphicsEx g, ref Rectangle rect, Image image, ImageDrawMode mode, Color backgroundColor, float backgroundColorWeight)
	{
		int width, height;
		Size drawSize;

		switch(mode)
		{
			case ImageDrawMode.Stretch:
				g.DrawImage(image, rect);
				break;
			case ImageDrawMode.TopLeft:
				g.DrawImage(image, rect.Left, rect.Top);
				break;
			// Tiling starts at the top-left and steps by the image size until the right and bottom
			// edges are passed, so the last row and column can extend beyond rect.
			case ImageDrawMode.Tile:
				drawSize = image.Size;

				for(height = rect.Top; height < rect.Bottom; height += drawSize.Height)
				{
					for(width = rect.Left; width < rect.Right; width += drawSize.Width)
						g.DrawImage(image, width, height);
				}
				break;
			case ImageDrawMode.Center:
				drawSize = image.Size;

				g.DrawImage(image, rect.Left + (rect.Width - drawSize.Width)/2, rect.Top + (rect.Height - drawSize.Height)/2);
				break;
			// Only this mode uses backgroundColor and backgroundColorWeight.
			case ImageDrawMode.Tinted:
				DrawTintedImage(g, image, rect, backgroundColor, backgroundColorWeight);
				break;
			default:
				break;
		}
	}

	internal static object GetResourceObject(ResourceSet resources, string name, bool ignoreCase)
	{
		object result = resources.GetObject(name, true);
            
		if (result == null)
			return null;

		return result;
	}

	/// <summary>
	/// Gives two darker shades at 7/8 and 6/8 of each channel, keeping alpha. Adding 1 first makes
	/// a full channel land on round values: 255 becomes 256, giving 224 and 192, while 0 stays 0.
	/// </summary>
	internal static void GetDarkShades(Color color, out Color darker, out Color darkest)
	{
		int r = color.R + 1;
		int g = color.G + 1;
		int b = color.B + 1;

		darker = ColorFromArgb(color.A, r*7/8, g*7/8, b*7/8);
		darkest = ColorFromArgb(color.A, r*6/8, g*6/8, b*6/8);
	}

	/// <summary>
	/// Gives two lighter shades at 9/8 and 10/8 of each channel, capped at 255, with alpha kept. A
	/// channel of 200 gives 225 and 250, while 240 caps at 255 in both. Zero channels never grow,
	/// so black stays black.
	/// </summary>
	internal static void GetLightShades(Color color, out Color lighter, out Color lightest)
	{
		int r = color.R;
		int g = color.G;
		int b = color.B;

		lighter = ColorFromArgb(color.A, Math.Min(255, 9*r/8), Math.Min(255, 9*g/8), Math.Min(255, 9*b/8));
		lightest = ColorFromArgb(color.A, Math.Min(255, 10*r/8), Math.Min(255, 10*g/8), Math.Min(255, 10*b/8));
	}

	/// <summary>
	/// Outputs in order: the 7/8 and 6/8 dark shades, then the 9/8 and 10/8 light shades.
	/// </summary>
	internal static void GetShadeColors(Color color, out Color darker, out Color darkest, out Color lighter, out Color lightest)
	{
		GetDarkShades(color, out darker, out darkest);
		GetLightShades(color, out lighter, out lightest);
	}
        
	/// <summary>
	/// Steps color away from its original brightness, up to five times, until the difference exceeds
	/// threshold. Because GetShadeColors fills dark shades first, light2 receives the 6/8 shade and dark2
	/// the 10/8 shade. Colours with brightness of at least 0.5 are therefore darkened and others
	/// lightened. Example: white with threshold = 0.2 steps once to (192,192,192), brightness about 0.75,
	/// and returns it. Black never lightens and comes back unchanged after five steps.
	/// </summary>
	internal static Color StepBrightness(Color color, float threshold)
	{
		Color light1;
		Color light2;
		Color dark1;
		Color dark2;

		float brightness = GetColorBrightness(color);

		for(int i = 0; i < 5; ++i)
		{
			GetShadeColors(color, out light1, out light2, out dark1, out dark2);

			color = (brightness>=0.5) ? light2 : dark2;

			float bri = GetColorBrightness(color);

			if (Math.Abs(bri-brightness) > threshold)
				return color;
		}

		return color;
	}

	/// <summary>
	/// For each of the first four slots, rects[i] takes others[i] when others[i] is narrower or shorter, so
	/// both arrays need at least four elements.
	/// </summary>
	internal static void KeepSmallerRects(Rectangle[] rects, Rectangle[] others)
	{
		for(int i = 0; i < 4; ++i)
		{
			if (others[i].Width < rects[i].Width || others[i].Height < rects[i].Height)
				rects[i] = others[i];
		}
	}

	/// <summary>
	/// Expects "TypeName, AssemblyName", where the first piece names the type, the second the
	/// assembly, and any further comma-separated parts are ignored. Type lookup ignores case and
	/// gives null when the type is missing. Only a public parameterless constructor is used. Load
	/// failures from missing files, bad images or security checks also give null.
	/// </summary>
	internal static object CreateInstanceFromTypeName(string typeName)
	{
		if (typeName == null)
			return null;

		string[] tmp = typeName.Split(new char[]{','});

		try
		{
			System.Reflection.Assembly ass = System.Reflection.Assembly.Load(tmp[1].Trim());

			Type type = ass.GetType(tmp[0].Trim(), false, true);

			if (type == null)
				return null;

			System.Reflection.ConstructorInfo constructor = type.GetConstructor(Type.EmptyTypes);

			if (constructor == null)
				return null;

			return constructor.Invoke(
				System.Reflection.BindingFlags.Default, null, null, CultureInfo.CurrentCulture);
		}
		catch(IOException)
		{
			return null;
		}
		catch(System.BadImageFormatException)
		{
			return null;
		}
		catch(System.Security.SecurityException)
		{
			return null;
		}
	}
        
	/// <summary>
	/// With square true, first squares rect by shrinking the longer side to the shorter, centred along
	/// it. Both sides are then trimmed to a multiple of 4 from the right and bottom. The centre is
	/// returned in centerX and centerY, and the half-sizes in halfWidth and halfHeight. Example: (0,0,110,70) becomes
	/// (20,0,70,70), is trimmed to 68×68, and gives centre (54,34) with half-sizes 34.
	/// </summary>
	internal static void GetCenterAndHalfSize(ref Rectangle rect, out int centerX, out int centerY, out int halfWidth, out int halfHeight, bool square)
	{
		if (square)
		{
			int diff;

			if (rect.Width < rect.Height)
			{
				diff = (rect.Height - rect.Width)/2;
				rect.Height = rect.Width;
				rect.Y += diff;
			}
			else
			{
				diff = (rect.Width - rect.Height)/2;
				rect.Width = rect.Height;
				rect.X += diff;
			}
		}

		rect.Width  -= rect.Width % 4;
		rect.Height -= rect.Height % 4;

		halfWidth = rect.Width/2;
		halfHeight = rect.Height/2;

		centerX = (rect.Right + rect.Left)/2;
		centerY = (rect.Top + rect.Bottom)/2;
	}

	/// <summary>
	/// The upper bound is applied first, so when min exceeds max the lower bound wins: Clamp(5, 10,
	/// 0) gives 10.
	/// </summary>
	internal static double Clamp(double value, double min, double max)
	{
		value = Math.Min(value, max);
		value = Math.Max(value, min);

		return value;
	}

	internal static void SwapSize(ref Size size)
	{
		int width = size.Width;
		size.Width = size.Height;
		size.Height = width;
	}

	/// <summary>
	/// Swaps width and height about the centre: (0,0,100,40) becomes (30,-30,40,100), still centred
	/// on (50,20).
	/// </summary>
	internal static void SwapRectangleDimensions(ref Rectangle rect)
	{
		rect.X += (rect.Width - rect.Height)/2;
		rect.Y += (rect.Height - rect.Width)/2;

		int width = rect.Width;
		rect.Width = rect.Height;
		rect.Height = width;
	}

	/// <summary>
	/// Places a rectangle of the given size inside rect, with horizontalAlignment setting the horizontal and verticalAlignment the
	/// vertical alignment. reverseHorizontal swaps Near and Far horizontally and reverseVertical swaps them vertically, while
	/// Center ignores both. Example: rect at X 10 and width 100 with a width of 20 gives X 10 for
	/// Near, 110−20+1 = 91 for Far and 50 for Center. An unlisted alignment leaves that coordinate
	/// at 0.
	/// </summary>
	internal static Rectangle AlignRectangle(ref Rectangle rect, ref Size size, StringAlignment horizontalAlignment, StringAlignment verticalAlignment, bool reverseVertical, bool reverseHorizontal)
	{
		Rectangle res = new Rectangle();
		
		res.Width = size.Width;
		res.Height = size.Height;

		switch(horizontalAlignment)
		{
			case StringAlignment.Near:

				if (reverseHorizontal)
					res.X = rect.Right-size.Width+1;
				else
					res.X = rect.X;

				break;

			case StringAlignment.Far:

				if (reverseHorizontal)
					res.X = rect.X;
				else
					res.X = rect.Right-size.Width+1;

				break;

			case StringAlignment.Center:
				res.X = (rect.Left + rect.Right)/2 - size.Width/2;
				break;

			default:
				break;
		}

		switch(verticalAlignment)
		{
			case StringAlignment.Near:
				if (reverseVertical)
					res.Y = rect.Bottom-size.Height+1;
				else
					res.Y = rect.Y;
				break;

			case StringAlignment.Far:
				if (reverseVertical)
					res.Y = rect.Y;
				else
					res.Y = rect.Bottom-size.Height+1;
				break;

			case StringAlignment.Center:
				res.Y = (rect.Top + rect.Bottom)/2 - size.Height/2;
				break;

			default:
				break;
		}

		return res;
	}

	/// <summary>
	/// Fills with color and frames with the darker 6/8 shade, disposing brush and pen before
	/// returning; Transparent draws nothing.
	/// </summary>
	internal static void FillAndFrameRectangle(Graphics g, Color color, Rectangle rect)
	{
		if (color == Color.Transparent)
			return;

		Brush fillBrush;
		Pen leftTopPen;

		Color lightColor;
		Color darkColor;

		AssemblyNameFormatter.GetDarkShades(color, out lightColor, out darkColor);

		fillBrush = new SolidBrush(color);
		leftTopPen = new Pen(darkColor, 1);

		g.FillRectangle(fillBrush, rect);
		g.DrawRectangle(leftTopPen, rect);

		fillBrush.Dispose();
		leftTopPen.Dispose();
	}

	/// <summary>
	/// EmptyClipboard also makes the opening window the owner before data is placed. If the
	/// clipboard cannot be opened, nothing happens and no error is reported.
	/// </summary>
	public static void SetClipboardContent(Control control, int format, IntPtr data)
	{
		if (ClipboardNative.OpenClipboard(control.Handle))
		{
			ClipboardNative.EmptyClipboard();
			ClipboardNative.SetClipboardData(format, data);
			ClipboardNative.CloseClipboard();
		}
	}

	internal static IGraphicsEx CreateGraphicsEx(object owner)
	{
		Graphics g;
		Control control = owner as Control;

		// A non-Control argument yields a Graphics for the whole screen through a zero window
		// handle.
		if (control != null)
			g = control.CreateGraphics();
		else
			g = Graphics.FromHwnd(IntPtr.Zero);

		return new SysaVo.ChartFX.Base.GraphicsEx(g);
	}

	internal static Font ShowFontDialog(Font font)
	{
		FontDialog dlg = new FontDialog();

		try
		{
			dlg.Font = font;

			// Any result other than OK returns the original font.
			if (dlg.ShowDialog() == DialogResult.OK)
				font = dlg.Font;
		}
		finally
		{
			dlg.Dispose();
		}

		return font;
	}

	internal static int GetClickCount(MouseEventArgs args)
	{
		return args.Clicks;
	}

	internal static bool IsDoubleClickWithModifierKeys(MouseEventArgs args)
	{
		// True only for a double click with Shift, Ctrl and Alt all held; other keys are masked
		// out.
		return GetClickCount(args)==2 && (Control.ModifierKeys&(Keys.Shift|Keys.Control|Keys.Alt))==(Keys.Shift|Keys.Control|Keys.Alt);
	}

	internal static void GetScreenDpi(out int dpiX, out int dpiY)
	{
		// CreateGraphics forces the temporary label to create its window, which the DPI reading
		// needs.
		Label label = new Label();
		
		Graphics graphics = label.CreateGraphics();

		if (graphics != null)
		{
			dpiX = (int) graphics.DpiX;
			dpiY = (int) graphics.DpiY;
		}
		else
			dpiX = dpiY = 0;

		graphics.Dispose();
		label.Dispose();
	}

	/// <summary>
	/// Appends boxed enum values, so the combo shows their names and SelectedItem is the enum
	/// value. The drop-down shows at most 12 rows.
	/// </summary>
	internal static void FillComboWithEnumValues(ComboBox combo, Type enumType)
	{
		Array values = Enum.GetValues(enumType);
		int count = 0;

		foreach(object obj in values)
		{
			combo.Items.Add(obj);
			++count;
		}

		combo.MaxDropDownItems = Math.Min(count, 12);
	}

	/// <summary>
	/// Adds first through last inclusive and sizes the drop-down to show all of them: 1 to 31 gives 31
	/// items and 31 rows.
	/// </summary>
	internal static void FillComboWithRange(ComboBox combo, int first, int last)
	{
		for(int i = first; i <= last; ++i)
			combo.Items.Add(i);

		combo.MaxDropDownItems = last - first + 1;
	}

	/// <summary>
	/// Nulls the caller's reference after disposing, so a second call does nothing.
	/// </summary>
	internal static void DisposeFont(ref Font font, bool dispose)
	{
		if (dispose && font != null)
		{
			font.Dispose();
			font = null;
		}
	}

	internal static void Noop(object obj)
	{
	}

	internal static bool IsNullOrEmptyString(string value)
	{
		return value == null || value.Length == 0;
	}

	/// <summary>
	/// Requires an exact match of format in culture. Any exception, including one from null
	/// input, returns false with result set to DateTime.MinValue.
	/// </summary>
	internal static bool TryParseDate(string text, string format, CultureInfo culture, out DateTime result)
	{
		try
		{
			result = DateTime.ParseExact(text, format, culture, DateTimeStyles.None);
			return true;
		}
		catch
		{
			result = DateTime.MinValue;
			return false;
		}
	}

	internal static bool TryParseBool(string text, out bool result)
	{
		try
		{
			// Boolean.Parse ignores case and surrounding whitespace; anything else, null included,
			// gives false.
			result = Boolean.Parse(text);
			return true;
		}
		catch
		{
			result = false;
			return false;
		}
	}

	internal static bool IsRightToLeftCulture(CultureInfo culture)
	{
		// TwoLetterISOLanguageName returns a three-letter code such as "syr" when no two-letter
		// code exists. Regional cultures such as ar-SA match through their language.
		return "ar"==culture.TwoLetterISOLanguageName
			|| "he"==culture.TwoLetterISOLanguageName
			|| "fa"==culture.TwoLetterISOLanguageName
			|| "ur"==culture.TwoLetterISOLanguageName
			|| "syr"==culture.TwoLetterISOLanguageName;
	}

	internal static Byte[] ReadAllBytes(string path)
	{
		FileStream stream = File.OpenRead(path);
		Byte[] bytes = null;

		try
		{
			bytes = new Byte[stream.Length];
			stream.Read(bytes, 0, bytes.Length);
		}
		finally
		{
			if (stream != null)
				stream.Close();
		}

		return bytes;
	}

	[DllImport("user32", EntryPoint="ScrollWindowEx")]
	private static extern int ScrollWindowEx(IntPtr hWnd,
											int dx,
											int dy,
											ref ScrollRect scrollRect,
											ref ScrollRect clipRect,
											IntPtr updateRegion,
											out ScrollRect updateRect,
											int flags);

	/// <summary>
	/// Scrolls the client area by dx horizontally and dy vertically, with rect used as both scroll
	/// and clip rectangle. No update region is requested and the invalidated rectangle is
	/// discarded.
	/// </summary>
	internal static void ScrollControl(Control control, int dx, int dy, Rectangle rect, ScrollFlags flags)
	{
		ScrollRect scrlRect;
		ScrollRect invRect;

		scrlRect = new ScrollRect();
		scrlRect.Left = rect.X;
		scrlRect.Top = rect.Y;
		scrlRect.Right = rect.Right;
		scrlRect.Bottom = rect.Bottom;

		ScrollWindowEx(control.Handle, dx, dy, ref scrlRect, ref scrlRect, IntPtr.Zero, out invRect, (int) flags);
	}

	/// <summary>
	/// Draws a sunken border, insets by 2, draws a 16-pixel button at the right and returns the
	/// space left of it. Example: region (0,0,100,20) puts the button at x 82 and returns
	/// (2,2,80,16).
	/// </summary>
	internal static Rectangle DrawComboBoxButton(Graphics g, Rectangle region, bool isEnabled)
	{
		const int cellWidth = 16;

		ControlPaint.DrawBorder3D(g, region, Border3DStyle.Sunken);
		region.Inflate(-2, -2);

		Rectangle inner = region;
		inner.Width -= cellWidth;
		ControlPaint.DrawComboButton(g,
			region.Right - cellWidth,
			region.Top,
			16,
			region.Height,
			isEnabled ? ButtonState.Normal : ButtonState.Inactive);

		return inner;
	}
        
	internal static double ToOleAutomationDate(DateTime date)
	{
		return date.ToOADate();
	}

	internal static DateTime FromOleAutomationDate(double oaDate)
	{
		return DateTime.FromOADate(oaDate);
	}

	internal static Color ColorFromName(string name)
	{
		return Color.FromName(name);
	}

	internal static Color ColorFromArgb(int alpha, int red, int green, int blue)
	{
		return Color.FromArgb(alpha, red, green, blue);
	}

	internal static Color ColorWithAlpha(int alpha, Color color)
	{
		return Color.FromArgb(alpha, color);
	}

	internal static Pen CreatePen(Color color, float width)
	{
		return new Pen(color, width);
	}

	internal static Pen CreatePenFromBrush(Brush brush)
	{
		return new Pen(brush);
	}

	internal static Pen ClonePen(Pen pen)
	{
		return (Pen) pen.Clone();
	}

	internal static bool IsSolidPen(Pen pen)
	{
		return pen.DashStyle == DashStyle.Solid;
	}

	internal static bool IsHighContrastMode
	{
		get
		{
			return SystemInformation.HighContrast;
		}
	}

	/// <summary>
	/// Reads the file's Win32 version resource; an assembly with no file location, such as one
	/// loaded from bytes, gives null.
	/// </summary>
	private static Version GetFileVersion(System.Reflection.Assembly assembly)
	{
		if (assembly.Location != null && assembly.Location.Length > 0)
		{
			FileVersionInfo version = FileVersionInfo.GetVersionInfo(assembly.Location);
			return new Version(version.FileMajorPart, version.FileMinorPart, version.FileBuildPart, version.FilePrivatePart);
		}

		return null;
	}

	/// <summary>
	/// Falls back to the assembly's own version when the file version is unavailable or a
	/// SecurityException stops the read.
	/// </summary>
	internal static Version GetLibraryVersion()
	{
		Version ver;

		System.Reflection.Assembly local = typeof(AssemblyNameFormatter).Assembly;

		try
		{
			ver = GetFileVersion(local);
		}
		catch (System.Security.SecurityException)
		{
			ver = null;
		}

		if (ver == null)
			ver = local.GetName().Version;

		return ver;
	}
        
	internal static float GetColorBrightness(Color color)
	{
		return color.GetBrightness();
	}

	internal static void DrawTintedImage(IGraphicsEx g, Image image, Rectangle imgRect, Color backgroundColor, float backgroundColorWeight)
	{
		ImageAttributes imgAttr = new ImageAttributes();
		ColorMatrix matrix = new ColorMatrix();

		// The default ColorMatrix is the identity, so Matrix33 alone scales alpha. A zero weight
		// picks 0.10 on light backgrounds and 0.075 on dark ones.
		if (backgroundColorWeight == 0.0f)
			matrix.Matrix33 = GetColorBrightness(backgroundColor) >= 0.5 ? 0.10f : 0.075f;
		else
			matrix.Matrix33 = backgroundColorWeight;

		imgAttr.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

		int imgW = image.Width;
		int imgH = image.Height;

		int drawW = imgRect.Width;
		int drawH = imgRect.Height;

		Rectangle dispRect = new Rectangle(0, 0, 0, 0);

		// Fits the image into the central 80% of imgRect with its aspect ratio kept, centring the
		// other side. Example: a 200×100 image in (0,0,100,100) takes this width-limited path and
		// draws at (10,30,80,40).
		if (drawW*imgH <= drawH*imgW)
		{
			dispRect.X = imgRect.X + drawW/10;
			dispRect.Width = drawW - drawW/5;
			dispRect.Height = (dispRect.Width*imgH)/imgW;
			dispRect.Y = imgRect.Y + (drawH-dispRect.Height)/2;
		}
		else
		{
			dispRect.Y = imgRect.Y + drawH/10;
			dispRect.Height = drawH - drawH/5;
			dispRect.Width = (dispRect.Height*imgW)/imgH;
			dispRect.X = imgRect.X + (drawW-dispRect.Width)/2;
		}

		try
		{
			g.DrawImage(image, dispRect, 0, 0, imgW, imgH, GraphicsUnit.Pixel, imgAttr);
		}
		finally
		{
			imgAttr.Dispose();
		}
	}

	internal static double LogBase(double value, double newBase)
	{
		return Math.Log(value, newBase);
	}

	internal static int Identity(int value)
	{
		return value;
	}

	internal sealed class ClipboardNative
	{
		[DllImport("user32", EntryPoint="SetClipboardData")]
		public static extern IntPtr SetClipboardData(int format, IntPtr data);

		[DllImport("user32", EntryPoint="OpenClipboard")]
		public static extern bool OpenClipboard(IntPtr hWnd);

		[DllImport("user32", EntryPoint="CloseClipboard")]
		public static extern bool CloseClipboard();

		[DllImport("user32", EntryPoint="EmptyClipboard")]
		public static extern bool EmptyClipboard();

		private ClipboardNative()
		{
		}
	}

	/// <summary>
	/// Matches the Win32 RECT layout: four ints in left, top, right, bottom order.
	/// </summary>
	private struct ScrollRect
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}

	internal enum ImageDrawMode : int
	{
		Stretch = 0,
		TopLeft = 1,
		Tile = 2,
		Center = 3,
		Tinted = 4,
	}
}
