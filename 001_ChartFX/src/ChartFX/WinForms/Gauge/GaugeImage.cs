using System;
using System.Drawing;
namespace ChartFX.WinForms.Gauge
{
	/// <summary>
	/// This class is obsolete. Please use <see cref="BitmapImage"/> instead.
	/// </summary>
	[Obsolete("GaugeImage is obsolete. Please use BitmapImage instead.")]
	public sealed class GaugeImage : BitmapImage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GaugeImage"/> class.
		/// </summary>
		/// <param name="image">The image to use as contents.</param>
		public GaugeImage(Image image)
		{ Image = image; }
		/// <summary>
		/// Initializes a new instance of the <see cref="GaugeImage"/> class.
		/// </summary>
		public GaugeImage()
		{ }
	}
}
