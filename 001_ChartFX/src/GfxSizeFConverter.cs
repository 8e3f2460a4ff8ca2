/*
 * Reuses the Width and Height pair conversion of SizeValueConverter, with GfxSizeF as the type
 * built when no context is given.
 */
using System;

using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Internal;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Drawing2D;

internal class GfxSizeFConverter : SizeValueConverter {
	protected override Type ValueType { get { return typeof(GfxSizeF);} }
}
