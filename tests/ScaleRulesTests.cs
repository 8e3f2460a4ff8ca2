using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Primitives;
using Xunit;

public class ScaleRulesTests
{
	// --- Scale range and auto-scaling ---

	[Fact]
	public void AutoScaleWidensTheMaximumToANiceNumberAboveTheValue()
	{
		AutoScaleCalculator calculator = new AutoScaleCalculator(new RadialScale());
		Assert.Equal(AutoScaleResult.Changed, calculator.UpdateInterval(123));
		// 123 plus the 20 % expansion is 147.6, rounded out to the next half step of its leading digit.
		Assert.Equal(0, calculator.GetCurrentInterval.MinValue);
		Assert.Equal(150, calculator.GetCurrentInterval.MaxValue);
		Assert.Equal(AutoScaleResult.Unchanged, calculator.UpdateInterval(140));
	}

	[Fact]
	public void AutoScaleMovesOnlyTheMinimumForANegativeFirstValue()
	{
		AutoScaleCalculator calculator = new AutoScaleCalculator(new RadialScale());
		calculator.UpdateInterval(-5);
		Assert.Equal(-6, calculator.GetCurrentInterval.MinValue);
		Assert.Equal(0, calculator.GetCurrentInterval.MaxValue);
		calculator.Reset();
		Assert.False(calculator.HasInterval);
	}

	[Fact]
	public void ScaleLimitsFollowTheAutoIntervalUntilTheUserSetsThem()
	{
		RadialScale scale = new RadialScale();
		scale.AutoScaleInterval = new IntervalConverter().ConvertToInvariantString(new Interval(0, 150));
		Assert.Equal(150, scale.Max);
		scale.Max = 50;
		Assert.Equal(50, scale.Max);
		Assert.False(scale.IsAutoMax());
		AutoScaleCalculator calculator = new AutoScaleCalculator(scale);
		calculator.UpdateInterval(123);
		Assert.Equal(50, calculator.GetCurrentInterval.MaxValue);
		scale.ResetMax();
		Assert.True(scale.IsAutoMax());
	}

	[Fact]
	public void NiceNumbersRefuseABoundBeyondTheValue()
	{
		Assert.Equal(0, NiceNumbers.RoundToNice(0, RoundingMode.Default));
		Assert.Equal(100, NiceNumbers.RoundToNice(0, RoundingMode.MaxValue));
		Assert.Throws<ArgumentException>(() => NiceNumbers.RoundToNiceBounded(5, 10, RoundingMode.Default));
	}

	[Fact]
	public void AutomaticStepsFollowThe125SeriesAndTheRelaxedOneIsTheNextOfIt()
	{
		Assert.Equal(10, Calculator.NextInSeries(6.7, false));
		Assert.Equal(10, Calculator.NextInSeries(10, false));
		Assert.Equal(20, Calculator.NextInSeries(10, true));
		Assert.Equal(0.05, Calculator.NextInSeries(0.031, false), 12);
	}

	[Fact]
	public void SplitterGivesEachPartOfTheScaleToTheLastRangeCoveringIt()
	{
		RadialScale scale = new RadialScale(0, 100);
		Section low = new Section(20, 50);
		Section high = new Section(40, 60);
		IntervalCollection parts = new IntervalSplitter(new RangeInterval(scale), new IRange[] { low, high }).Build();
		Assert.Equal(4, parts.Count);
		Assert.Same(scale, parts[0].Range);
		Assert.Equal(new double[] { 20, 40 }, new[] { parts[1].MinValue, parts[1].MaxValue });
		Assert.Same(low, parts[1].Range);
		Assert.Same(high, parts[2].Range);
		Assert.Equal(new double[] { 60, 100 }, new[] { parts[3].MinValue, parts[3].MaxValue });
		Assert.Same(scale, parts[3].Range);
	}

	[Fact]
	public void LabelScaleFactorShrinksByEachRatioAndReportsTheChangeOnce()
	{
		ScaleLayout layout = new ScaleLayout(new TickLayout[0]);
		layout.SetScaleFactor(0.5f);
		layout.SetScaleFactor(0.5f);
		Assert.Equal(0.25f, layout.GetScaleFactor());
		Assert.True(layout.HasChanged());
		layout.AcceptChanges();
		layout.SetScaleFactor(1f);
		Assert.False(layout.HasChanged());
	}

	// --- Angles ---

	[Fact]
	public void AnglesAreBroughtIntoOneTurnAndSweepsKeepTheirSignAndFullTurns()
	{
		Assert.Equal(270f, AngleMath.NormalizeAngle(-90f));
		Assert.Equal(10f, AngleMath.NormalizeAngle(370f));
		Assert.Equal(-360f, AngleMath.ModuloAngle(-360f));
		Assert.Equal(-10f, AngleMath.ModuloAngle(-370f));
	}

	[Fact]
	public void ReflectionIsOnlyDefinedForTheTwoTurningDirections()
	{
		Assert.Equal(330f, AngleMath.GetReflectedAngle(30f, AngleLimits.CounterClockwise));
		Assert.Equal(150f, AngleMath.GetReflectedAngle(30f, AngleLimits.Clockwise));
		Assert.Throws<InvalidEnumArgumentException>(() => AngleMath.GetReflectedAngle(30f, AngleLimits.ZeroTo360));
	}

	[Fact]
	public void ScaleGivesTheLocalLengthOfDeviceUnits()
	{
		using (Matrix matrix = new Matrix(4f, 0f, 0f, -4f, 10f, 10f))
			Assert.Equal(0.25f, AngleMath.Scale(1f, matrix));
	}

	// --- Value formatting ---

	[Fact]
	public void AutomaticDecimalsDropTrailingZerosAndFixedOnesKeepThem()
	{
		ValueFormat format = new RadialScale().Tickmarks.Format;
		format.Culture = CultureInfo.InvariantCulture;
		Assert.Equal("2.5", format.FormatValue(2.5));
		Assert.Equal("3", format.FormatValue(3));
		format.Decimals = 2;
		Assert.Equal("2.50", format.FormatValue(2.5));
		format.FormatType = ValueFormatType.Percentage;
		format.Decimals = 0;
		Assert.Equal("13%", format.FormatValue(0.125));
	}

	[Fact]
	public void AutomaticDecimalsTrimTheDigitsBeforeAnExponentOrAPercentSign()
	{
		ValueFormat format = new RadialScale().Tickmarks.Format;
		format.Culture = CultureInfo.InvariantCulture;
		format.FormatType = ValueFormatType.Scientific;
		Assert.Equal("2.5E+003", format.FormatValue(2500));
		format.FormatType = ValueFormatType.Percentage;
		Assert.Equal("12.5%", format.FormatValue(0.125));
	}

	[Fact]
	public void AnUnknownFormatTypeIsRefused()
	{
		ValueFormat format = new RadialScale().Tickmarks.Format;
		Assert.Throws<InvalidEnumArgumentException>(() => format.FormatType = (ValueFormatType)9);
	}

	[Fact]
	public void CustomLabelsComeBackWholeFromTheirSavedText()
	{
		RadialScale scale = new RadialScale();
		scale.CustomLabels[1] = "it's";
		scale.CustomLabels[2] = "b";
		scale.CustomLabels.SerializedValue = scale.CustomLabels.SerializedValue;
		Assert.Equal("it's", scale.CustomLabels[1]);
		Assert.Equal("b", scale.CustomLabels[2]);
	}
}
