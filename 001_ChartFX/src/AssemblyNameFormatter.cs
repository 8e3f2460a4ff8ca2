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
	internal static int MulDiv(int A_0, int A_1, int A_2)
	{
		long result = (long) A_0*A_1;

		int ret_val = (int) (result/A_2);

		return ret_val;
	}

	internal static void SwapInts(ref int A_0, ref int A_1)
	{
		int tmp = A_0;
		A_0 = A_1;
		A_1 = tmp;
	}

	internal static void SwapPoints(ref Point A_0, ref Point A_1)
	{
		Point tmp = A_0;
		A_0 = A_1;
		A_1 = tmp;
	}

	internal static void SwapDoubles(ref double A_0, ref double A_1)
	{
		double tmp = A_0;
		A_0 = A_1;
		A_1 = tmp;
	}

	internal static Font CreateDefaultFont()
	{
		return new Font(DefaultFontName, 8.0f, FontStyle.Regular);
	}

	/// <summary>
	/// Reads at most A_2 digits of A_0 from index A_1, in base 16 when A_3 is true and base 10
	/// otherwise, and stops at the first character outside that base. A_1 is left on the next
	/// unread character, so consecutive calls walk along the string. Example: on "#1A2B3C" with A_1
	/// = 1 and A_2 = 2, '1' gives 1, then 'A' gives 1×16+10 = 26, and A_1 ends at 3.
	/// </summary>
	internal static int ParseHexDigits(string A_0, ref int A_1, int A_2, bool A_3)
	{
		int n2 = 0;
		int n4 = A_3 ? 16 : 10;

		int i = 0;

		while(i < A_2)
		{
			char ch = A_0[A_1];

			if (ch >= '0' && ch <= '9')
				n2 = n2 * n4 + (ch - '0');
			else if (A_3)
			{
				if (ch >= 'A' && ch <= 'F')
					n2 = n2 * n4 + (ch - 'A' + 10);
				else if (ch >= 'a' && ch <= 'f')
					n2 = n2 * n4 + (ch - 'a' + 10);
				else
					break;
			}
			else
				break;

			++i;
			++A_1;
		}

		return n2;
	}

	internal static Color ParseColor(string A_0)
	{
		string trimmedHex = A_0.Trim();

		// Only a leading '#' selects hex parsing; anything else is looked up as a colour name
		// using the untrimmed string.
		if (trimmedHex[0]!='#')
			return ColorFromName(A_0);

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
        
	internal static Point GetEmptyPoint(string A_0)
	{
		return Point.Empty;
	}

	internal static string GetAssemblyName(System.Reflection.Assembly A_0, bool A_1)
	{
		string a = A_0.FullName;

		// With A_1 false the full name is cut at the first comma, keeping only the simple name.
		if (A_1 == false)
		{
			int where = a.IndexOf(',');

			if (where != -1)
				a = a.Substring(0, where);
		}

		return a;
	}

	/// <summary>
	/// Round-trips the bit of A_2 selected by mask A_3 through A_0.Serialize as a bool, leaving the
	/// other bits untouched. When A_5 is false the stored bool is the inverse of the bit. After
	/// Serialize, which may overwrite useV, the bit is set exactly when useV equals A_5. Example:
	/// A_2 = 0b0101, A_3 = 0b0100, A_5 true gives useV true; if Serialize keeps it the result is
	/// 0b0101, and if it writes false the result is 0b0001.
	/// </summary>
	internal static uint SerializeFlag(IPersistBase A_0, string A_1, uint A_2, uint A_3, bool A_4, bool A_5)
	{
		bool useV;

		useV = (A_2 & A_3) != 0;

		if (A_5 == false)
			useV = !useV;

		A_0.Serialize(A_1, ref useV, A_4);

		if (useV==false)
			A_5 = !A_5;

		if (A_5)
			return A_2 | A_3;
		else
			return A_2 & (~A_3);
	}

	/// <summary>
	/// Grows A_1 in place to the larger width and, separately, the larger height.
	/// </summary>
	internal static void MaxSize(Size A_0, ref Size A_1)
	{
		if (A_0.Width > A_1.Width)
			A_1.Width = A_0.Width;
		if (A_0.Height > A_1.Height)
			A_1.Height = A_0.Height;
	}

	internal static void DrawImageInRect(IGraphicsEx g, ref Rectangle A_1, Image image, ImageDrawMode A_3, Color backgroundColor, float backgroundColorWeight)
	{
		int width, height;
		Size drawSize;

		switch(A_3)
		{
			case ImageDrawMode.Stretch:
				g.DrawImage(image, A_1);
				break;
			case ImageDrawMode.TopLeft:
				g.DrawImage(image, A_1.Left, A_1.Top);
				break;
			// Tiling starts at the top-left and steps by the image size until the right and bottom
			// edges are passed, so the last row and column can extend beyond A_1.
			case ImageDrawMode.Tile:
				drawSize = image.Size;

				for(height = A_1.Top; height < A_1.Bottom; height += drawSize.Height)
				{
					for(width = A_1.Left; width < A_1.Right; width += drawSize.Width)
						g.DrawImage(image, width, height);
				}
				break;
			case ImageDrawMode.Center:
				drawSize = image.Size;

				g.DrawImage(image, A_1.Left + (A_1.Width - drawSize.Width)/2, A_1.Top + (A_1.Height - drawSize.Height)/2);
				break;
			// Only this mode uses backgroundColor and backgroundColorWeight.
			case ImageDrawMode.Tinted:
				DrawTintedImage(g, image, A_1, backgroundColor, backgroundColorWeight);
				break;
			default:
				break;
		}
	}

	internal static object GetResourceObject(ResourceSet A_0, string A_1, bool A_2)
	{
		object result = A_0.GetObject(A_1, true);
            
		if (result == null)
			return null;

		return result;
	}

	/// <summary>
	/// Gives two darker shades at 7/8 and 6/8 of each channel, keeping alpha. Adding 1 first makes
	/// a full channel land on round values: 255 becomes 256, giving 224 and 192, while 0 stays 0.
	/// </summary>
	internal static void GetDarkShades(Color A_0, out Color A_1, out Color A_2)
	{
		int r = A_0.R + 1;
		int g = A_0.G + 1;
		int b = A_0.B + 1;

		A_1 = ColorFromArgb(A_0.A, r*7/8, g*7/8, b*7/8);
		A_2 = ColorFromArgb(A_0.A, r*6/8, g*6/8, b*6/8);
	}

	/// <summary>
	/// Gives two lighter shades at 9/8 and 10/8 of each channel, capped at 255, with alpha kept. A
	/// channel of 200 gives 225 and 250, while 240 caps at 255 in both. Zero channels never grow,
	/// so black stays black.
	/// </summary>
	internal static void GetLightShades(Color A_0, out Color A_1, out Color A_2)
	{
		int r = A_0.R;
		int g = A_0.G;
		int b = A_0.B;

		A_1 = ColorFromArgb(A_0.A, Math.Min(255, 9*r/8), Math.Min(255, 9*g/8), Math.Min(255, 9*b/8));
		A_2 = ColorFromArgb(A_0.A, Math.Min(255, 10*r/8), Math.Min(255, 10*g/8), Math.Min(255, 10*b/8));
	}

	/// <summary>
	/// Outputs in order: the 7/8 and 6/8 dark shades, then the 9/8 and 10/8 light shades.
	/// </summary>
	internal static void GetShadeColors(Color A_0, out Color A_1, out Color A_2, out Color A_3, out Color A_4)
	{
		GetDarkShades(A_0, out A_1, out A_2);
		GetLightShades(A_0, out A_3, out A_4);
	}
        
	/// <summary>
	/// Steps A_0 away from its original brightness, up to five times, until the difference exceeds
	/// A_1. Because GetShadeColors fills dark shades first, light2 receives the 6/8 shade and dark2
	/// the 10/8 shade. Colours with brightness of at least 0.5 are therefore darkened and others
	/// lightened. Example: white with A_1 = 0.2 steps once to (192,192,192), brightness about 0.75,
	/// and returns it. Black never lightens and comes back unchanged after five steps.
	/// </summary>
	internal static Color StepBrightness(Color A_0, float A_1)
	{
		Color light1;
		Color light2;
		Color dark1;
		Color dark2;

		float brightness = GetColorBrightness(A_0);

		for(int i = 0; i < 5; ++i)
		{
			GetShadeColors(A_0, out light1, out light2, out dark1, out dark2);

			A_0 = (brightness>=0.5) ? light2 : dark2;

			float bri = GetColorBrightness(A_0);

			if (Math.Abs(bri-brightness) > A_1)
				return A_0;
		}

		return A_0;
	}

	/// <summary>
	/// For each of the first four slots, A_0[i] takes A_1[i] when A_1[i] is narrower or shorter, so
	/// both arrays need at least four elements.
	/// </summary>
	internal static void KeepLargerRects(Rectangle[] A_0, Rectangle[] A_1)
	{
		for(int i = 0; i < 4; ++i)
		{
			if (A_1[i].Width < A_0[i].Width || A_1[i].Height < A_0[i].Height)
				A_0[i] = A_1[i];
		}
	}

	/// <summary>
	/// Expects "TypeName, AssemblyName", where the first piece names the type, the second the
	/// assembly, and any further comma-separated parts are ignored. Type lookup ignores case and
	/// gives null when the type is missing. Only a public parameterless constructor is used. Load
	/// failures from missing files, bad images or security checks also give null.
	/// </summary>
	internal static object CreateInstanceFromTypeName(string A_0)
	{
		if (A_0 == null)
			return null;

		string[] tmp = A_0.Split(new char[]{','});

		try
		{
			System.Reflection.Assembly ass = System.Reflection.Assembly.Load(tmp[1].Trim());

			Type type = ass.GetType(tmp[0].Trim(), false, true);

			if (type == null)
				return null;

			System.Reflection.ConstructorInfo constructor = type.GetConstructor(Type.EmptyTypes);

			if (constructor == null)
				return null;

			object objOut = constructor.Invoke(
				System.Reflection.BindingFlags.Default, null, null, CultureInfo.CurrentCulture);

			return objOut;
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
	/// With A_5 true, first squares A_0 by shrinking the longer side to the shorter, centred along
	/// it. Both sides are then trimmed to a multiple of 4 from the right and bottom. The centre is
	/// returned in A_1 and A_2, and the half-sizes in A_3 and A_4. Example: (0,0,110,70) becomes
	/// (20,0,70,70), is trimmed to 68×68, and gives centre (54,34) with half-sizes 34.
	/// </summary>
	internal static void GetCenterAndHalfSize(ref Rectangle A_0, out int A_1, out int A_2, out int A_3, out int A_4, bool A_5)
	{
		if (A_5)
		{
			int diff;

			if (A_0.Width < A_0.Height)
			{
				diff = (A_0.Height - A_0.Width)/2;
				A_0.Height = A_0.Width;
				A_0.Y += diff;
			}
			else
			{
				diff = (A_0.Width - A_0.Height)/2;
				A_0.Width = A_0.Height;
				A_0.X += diff;
			}
		}

		A_0.Width  -= A_0.Width % 4;
		A_0.Height -= A_0.Height % 4;

		A_3 = A_0.Width/2;
		A_4 = A_0.Height/2;

		A_1 = (A_0.Right + A_0.Left)/2;
		A_2 = (A_0.Top + A_0.Bottom)/2;
	}

	/// <summary>
	/// The upper bound is applied first, so when A_1 exceeds A_2 the lower bound wins: Clamp(5, 10,
	/// 0) gives 10.
	/// </summary>
	internal static double Clamp(double A_0, double A_1, double A_2)
	{
		A_0 = Math.Min(A_0, A_2);
		A_0 = Math.Max(A_0, A_1);

		return A_0;
	}

	internal static void SwapSize(ref Size A_0)
	{
		int width = A_0.Width;
		A_0.Width = A_0.Height;
		A_0.Height = width;
	}

	/// <summary>
	/// Swaps width and height about the centre: (0,0,100,40) becomes (30,-30,40,100), still centred
	/// on (50,20).
	/// </summary>
	internal static void SwapRectangleDimensions(ref Rectangle A_0)
	{
		A_0.X += (A_0.Width - A_0.Height)/2;
		A_0.Y += (A_0.Height - A_0.Width)/2;

		int width = A_0.Width;
		A_0.Width = A_0.Height;
		A_0.Height = width;
	}

	/// <summary>
	/// Places a rectangle of size A_1 inside A_0, with A_2 setting the horizontal and A_3 the
	/// vertical alignment. A_5 swaps Near and Far horizontally and A_4 swaps them vertically, while
	/// Center ignores both. Example: A_0 at X 10 and width 100 with a width of 20 gives X 10 for
	/// Near, 110−20+1 = 91 for Far and 50 for Center. An unlisted alignment leaves that coordinate
	/// at 0.
	/// </summary>
	internal static Rectangle AlignRectangle(ref Rectangle A_0, ref Size A_1, StringAlignment A_2, StringAlignment A_3, bool A_4, bool A_5)
	{
		Rectangle res = new Rectangle();
		
		res.Width = A_1.Width;
		res.Height = A_1.Height;

		switch(A_2)
		{
			case StringAlignment.Near:

				if (A_5)
					res.X = A_0.Right-A_1.Width+1;
				else
					res.X = A_0.X;

				break;

			case StringAlignment.Far:

				if (A_5)
					res.X = A_0.X;
				else
					res.X = A_0.Right-A_1.Width+1;

				break;

			case StringAlignment.Center:
				res.X = (A_0.Left + A_0.Right)/2 - A_1.Width/2;
				break;

			default:
				break;
		}

		switch(A_3)
		{
			case StringAlignment.Near:
				if (A_4)
					res.Y = A_0.Bottom-A_1.Height+1;
				else
					res.Y = A_0.Y;
				break;

			case StringAlignment.Far:
				if (A_4)
					res.Y = A_0.Y;
				else
					res.Y = A_0.Bottom-A_1.Height+1;
				break;

			case StringAlignment.Center:
				res.Y = (A_0.Top + A_0.Bottom)/2 - A_1.Height/2;
				break;

			default:
				break;
		}

		return res;
	}

	/// <summary>
	/// Fills with A_1 and frames with the darker 6/8 shade, disposing brush and pen before
	/// returning; Transparent draws nothing.
	/// </summary>
	internal static void FillAndFrameRectangle(Graphics g, Color A_1, Rectangle A_2)
	{
		if (A_1 == Color.Transparent)
			return;

		Brush fillBrush;
		Pen leftTopPen;

		Color lightColor;
		Color darkColor;

		AssemblyNameFormatter.GetDarkShades(A_1, out lightColor, out darkColor);

		fillBrush = new SolidBrush(A_1);
		leftTopPen = new Pen(darkColor, 1);

		g.FillRectangle(fillBrush, A_2);
		g.DrawRectangle(leftTopPen, A_2);

		fillBrush.Dispose();
		leftTopPen.Dispose();
	}

	/// <summary>
	/// EmptyClipboard also makes the opening window the owner before data is placed. If the
	/// clipboard cannot be opened, nothing happens and no error is reported.
	/// </summary>
	public static void SetClipboardContent(Control A_0, int A_1, IntPtr A_2)
	{
		if (ClipboardNative.OpenClipboard(A_0.Handle))
		{
			ClipboardNative.EmptyClipboard();
			ClipboardNative.SetClipboardData(A_1, A_2);
			ClipboardNative.CloseClipboard();
		}
	}

	internal static IGraphicsEx CreateGraphicsEx(object A_0)
	{
		Graphics g;
		Control control = A_0 as Control;

		// A non-Control argument yields a Graphics for the whole screen through a zero window
		// handle.
		if (control != null)
			g = control.CreateGraphics();
		else
			g = Graphics.FromHwnd(IntPtr.Zero);

		return new SysaVo.ChartFX.Base.GraphicsEx(g);
	}

	internal static Font ShowFontDialog(Font A_0)
	{
		FontDialog dlg = new FontDialog();

		try
		{
			dlg.Font = A_0;

			// Any result other than OK returns the original A_0.
			if (dlg.ShowDialog() == DialogResult.OK)
				A_0 = dlg.Font;
		}
		finally
		{
			dlg.Dispose();
		}

		return A_0;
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

	internal static void GetScreenDpi(out int A_0, out int A_1)
	{
		// CreateGraphics forces the temporary label to create its window, which the DPI reading
		// needs.
		Label label = new Label();
		
		Graphics graphics = label.CreateGraphics();

		if (graphics != null)
		{
			A_0 = (int) graphics.DpiX;
			A_1 = (int) graphics.DpiY;
		}
		else
			A_0 = A_1 = 0;

		graphics.Dispose();
		label.Dispose();
	}

	/// <summary>
	/// Appends boxed enum values, so the combo shows their names and SelectedItem is the enum
	/// value. The drop-down shows at most 12 rows.
	/// </summary>
	internal static void FillComboWithEnumValues(ComboBox A_0, Type A_1)
	{
		Array values = Enum.GetValues(A_1);
		int count = 0;

		foreach(object obj in values)
		{
			A_0.Items.Add(obj);
			++count;
		}

		A_0.MaxDropDownItems = Math.Min(count, 12);
	}

	/// <summary>
	/// Adds A_1 through A_2 inclusive and sizes the drop-down to show all of them: 1 to 31 gives 31
	/// items and 31 rows.
	/// </summary>
	internal static void FillComboWithRange(ComboBox A_0, int A_1, int A_2)
	{
		for(int i = A_1; i <= A_2; ++i)
			A_0.Items.Add(i);

		A_0.MaxDropDownItems = A_2 - A_1 + 1;
	}

	/// <summary>
	/// Nulls the caller's reference after disposing, so a second call does nothing.
	/// </summary>
	internal static void DisposeFont(ref Font A_0, bool A_1)
	{
		if (A_1 && A_0 != null)
		{
			A_0.Dispose();
			A_0 = null;
		}
	}

	internal static void Noop(object A_0)
	{
	}

	internal static bool IsNullOrEmptyString(string A_0)
	{
		return A_0 == null || A_0.Length == 0;
	}

	/// <summary>
	/// Requires an exact match of format A_1 in culture A_2. Any exception, including one from null
	/// input, returns false with A_3 set to DateTime.MinValue.
	/// </summary>
	internal static bool TryParseDate(string A_0, string A_1, CultureInfo A_2, out DateTime A_3)
	{
		try
		{
			A_3 = DateTime.ParseExact(A_0, A_1, A_2, DateTimeStyles.None);
			return true;
		}
		catch
		{
			A_3 = DateTime.MinValue;
			return false;
		}
	}

	internal static bool TryParseBool(string A_0, out bool A_1)
	{
		try
		{
			// Boolean.Parse ignores case and surrounding whitespace; anything else, null included,
			// gives false.
			A_1 = Boolean.Parse(A_0);
			return true;
		}
		catch
		{
			A_1 = false;
			return false;
		}
	}

	internal static bool IsRightToLeftCulture(CultureInfo A_0)
	{
		// TwoLetterISOLanguageName returns a three-letter code such as "syr" when no two-letter
		// code exists. Regional cultures such as ar-SA match through their language.
		return "ar"==A_0.TwoLetterISOLanguageName
			|| "he"==A_0.TwoLetterISOLanguageName
			|| "fa"==A_0.TwoLetterISOLanguageName
			|| "ur"==A_0.TwoLetterISOLanguageName
			|| "syr"==A_0.TwoLetterISOLanguageName;
	}

	internal static Byte[] ReadAllBytes(string A_0)
	{
		FileStream stream = File.OpenRead(A_0);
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
	private static extern int ScrollWindowEx(IntPtr A_0,
											int A_1,
											int A_2,
											ref ScrollRect A_3,
											ref ScrollRect A_4,
											IntPtr A_5,
											out ScrollRect A_6,
											int A_7);

	/// <summary>
	/// Scrolls the client area by A_1 horizontally and A_2 vertically, with A_3 used as both scroll
	/// and clip rectangle. No update region is requested and the invalidated rectangle is
	/// discarded.
	/// </summary>
	internal static void ScrollControl(Control A_0, int A_1, int A_2, Rectangle A_3, ScrollFlags A_4)
	{
		ScrollRect scrlRect;
		ScrollRect invRect;

		scrlRect = new ScrollRect();
		scrlRect.Left = A_3.X;
		scrlRect.Top = A_3.Y;
		scrlRect.Right = A_3.Right;
		scrlRect.Bottom = A_3.Bottom;

		ScrollWindowEx(A_0.Handle, A_1, A_2, ref scrlRect, ref scrlRect, IntPtr.Zero, out invRect, (int) A_4);
	}

	/// <summary>
	/// Draws a sunken border, insets by 2, draws a 16-pixel button at the right and returns the
	/// space left of it. Example: region (0,0,100,20) puts the button at x 82 and returns
	/// (2,2,80,16).
	/// </summary>
	internal static Rectangle DrawComboBoxButton(Graphics A_0, Rectangle region, bool isEnabled)
	{
		const int cellWidth = 16;

		ControlPaint.DrawBorder3D(A_0, region, Border3DStyle.Sunken);
		region.Inflate(-2, -2);

		Rectangle inner = region;
		inner.Width -= cellWidth;
		ControlPaint.DrawComboButton(A_0,
			region.Right - cellWidth,
			region.Top,
			16,
			region.Height,
			isEnabled ? ButtonState.Normal : ButtonState.Inactive);

		return inner;
	}
        
	internal static double ToOleAutomationDate(DateTime A_0)
	{
		return A_0.ToOADate();
	}

	internal static DateTime FromOleAutomationDate(double A_0)
	{
		return DateTime.FromOADate(A_0);
	}

	internal static Color ColorFromName(string A_0)
	{
		return Color.FromName(A_0);
	}

	internal static Color ColorFromArgb(int A_0, int A_1, int A_2, int A_3)
	{
		return Color.FromArgb(A_0, A_1, A_2, A_3);
	}

	internal static Color ColorWithAlpha(int A_0, Color A_1)
	{
		return Color.FromArgb(A_0, A_1);
	}

	internal static Pen CreatePen(Color A_0, float A_1)
	{
		return new Pen(A_0, A_1);
	}

	internal static Pen CreatePenFromBrush(Brush A_0)
	{
		return new Pen(A_0);
	}

	internal static Pen ClonePen(Pen A_0)
	{
		return (Pen) A_0.Clone();
	}

	internal static bool IsSolidPen(Pen A_0)
	{
		return A_0.DashStyle == DashStyle.Solid;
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
	private static Version GetFileVersion(System.Reflection.Assembly A_0)
	{
		if (A_0.Location != null && A_0.Location.Length > 0)
		{
			FileVersionInfo version = FileVersionInfo.GetVersionInfo(A_0.Location);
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
        
	internal static float GetColorBrightness(Color A_0)
	{
		return A_0.GetBrightness();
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

	internal static double LogBase(double A_0, double A_1)
	{
		return Math.Log(A_0, A_1);
	}

	internal static int Identity(int A_0)
	{
		return A_0;
	}

	internal sealed class ClipboardNative
	{
		[DllImport("user32", EntryPoint="SetClipboardData")]
		public static extern IntPtr SetClipboardData(int A_0, IntPtr A_1);

		[DllImport("user32", EntryPoint="OpenClipboard")]
		public static extern bool OpenClipboard(IntPtr A_0);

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
