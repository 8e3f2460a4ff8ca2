using System;

namespace ChartFX.WinForms.Gauge.VectorialEngine
{
	/// <summary>
	/// Describes all possible mask types
	/// </summary>
	[Flags]
	internal enum MaskTypes
	{
		/// <summary>
		/// No specific mask needed.
		/// </summary>
		None = 0x0000,
		/// <summary>
		/// Use the default applied color (which is the GaugeColor).
		/// </summary>
		Color = 0x0001,
		/// <summary>
		/// Use the default applied inside color (which is the InsideColor).
		/// </summary>
		InsideColor = 0x0002,
		/// <summary>
		/// Use the glare color (default in glare mask is white).
		/// </summary>
		Glare = 0x0004,
		/// <summary>
		/// Use the lighting color (usually white).
		/// </summary>
		LightEffect = 0x0008,
		/// <summary>
		/// Use the inner color.
		/// </summary>
		InsideBorder = 0x0010,
		/// <summary>
		/// Use the border color.
		/// </summary>
		OutsideBorder = 0x0020,
		/// <summary>
		/// Use the clipping for the border
		/// </summary>
		BorderClipping = 0x0040,
		/// <summary>
		/// Use the shadow color
		/// </summary>
		Shadow = 0x0080,
		/// <summary>
		/// Use the index of the shape (not a specific color)
		/// </summary>
		ShapeIndex = 0x0100,
		/// <summary>
		/// Use the cup color (none in render agents for the moment).
		/// </summary>
		CapColor = 0x0200,
		/// <summary>
		/// Use the applied color
		/// </summary>
		Spacer = 0x0400,
		/// <summary>
		/// Use the applied color
		/// </summary>
		SpecialEffects = 0x0800
	}

	/// <summary>
	/// Describes the blending modes available in Adobe Illustrator
	/// </summary>
	internal enum AdobeBlendingMode
	{
		/// <summary>
		/// Generates an image that has the color of both superposition one, the lighter levels of each channel prevail.
		/// </summary>
		Screen = 0,
		/// <summary>
		/// The result is darker, when a color is multiply with black image it become black, multiply with white image do no change the color.
		/// </summary>
		Multiply = 1,
		/// <summary>
		/// The top image which this mode has the opacity of the layer is displayed
		/// </summary>
		Normal = 2
	}
}
