/*
 * Maps SizeF to and from "width, height" text through Width and Height with float components.
 * GfxSizeFConverter changes only the fallback type.
 */
using System;
using System.Drawing;

using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Internal;
using System.ComponentModel.Design.Serialization;

internal class SizeValueConverter: PairValueConverter {
	protected override string FirstPropertyName { get { return "Width"; } }
	protected override string SecondPropertyName { get { return "Height"; } }
	protected override Type ValueType { get { return typeof(SizeF); } }
}
