/*
 * Converts Interval to and from "min, max" text through MinValue and MaxValue. The components are
 * doubles, so a (double, double) constructor is the one located.
 */
using System;

using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Internal;
using System.ComponentModel.Design.Serialization;

internal class IntervalConverter: PairValueConverter {
	protected override string FirstPropertyName { get { return "MinValue"; } }
	protected override string SecondPropertyName { get { return "MaxValue"; } }
	protected override Type ValueType { get { return typeof(ChartFX.WinForms.Gauge.Interval); } }
	protected override Type ComponentValueType { get { return typeof(double); } }
}
