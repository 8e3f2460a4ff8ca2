/*
 * Pair converters that map X and Y to and from "x, y" text using float components. PointFConverter
 * targets PointF, and GfxPointFConverter only changes the fallback type to GfxPointF.
 */
using System;
using System.Drawing;

using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Internal;
using System.ComponentModel.Design.Serialization;

internal class PointFConverter: PairValueConverter {
	protected override string FirstPropertyName { get { return "X"; } }
	protected override string SecondPropertyName { get { return "Y"; } }
	protected override Type ValueType { get { return typeof(PointF); } }
}

internal class GfxPointFConverter: PointFConverter {
	protected override Type ValueType { get { return typeof(GfxPointF); } }
}
