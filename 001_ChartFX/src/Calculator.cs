using System;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Primitives;

/// <summary>
/// Chooses the automatic major step of a section. The step count the scale allows, shared out by
/// the section's part of the scale, gives a raw step; the best step is the smallest number of the
/// 1, 2, 5 series at or above it, and the second best the next one of the series, unless that
/// would make a major step longer than the scale allows, in which case both are equal.
/// </summary>
internal sealed class Calculator
{
	private readonly BaseSection section;

	public Calculator(BaseSection section)
	{
		this.section = section;
	}

	public double ComputeOptimumMajorTickmarkStep(StepComputationMode mode)
	{
		double best = GetBestStep();
		return mode == StepComputationMode.Strict ? best : GetSecondToBestStep(best);
	}

	public bool TestBestStepsEquality()
	{
		double best = GetBestStep();
		return best == GetSecondToBestStep(best);
	}

	/// <summary>
	/// True when the step doesn't divide the section's range, so that the last step tick falls
	/// before the maximum.
	/// </summary>
	public bool TestRemainderIsNotZero(StepComputationMode mode)
	{
		double step = ComputeOptimumMajorTickmarkStep(mode);
		double remainder = Math.IEEERemainder(GetRange(section), step);
		return Math.Abs(remainder) > step * 1e-9;
	}

	private static double GetRange(IInterval interval)
	{
		return Math.Abs(interval.MaxValue - interval.MinValue);
	}

	private double GetBestStep()
	{
		Scale scale = section.RelatedScale;
		double range = GetRange(section);
		double scaleRange = GetRange(scale);
		if (range == 0 || scaleRange == 0)
			return 1;
		double count = Math.Max(1, Math.Round(scale.AutoStepConfiguration.GetStepCount() * range / scaleRange));
		return NextInSeries(range / count, false);
	}

	private double GetSecondToBestStep(double best)
	{
		AutoStepConfig config = section.RelatedScale.AutoStepConfiguration;
		double second = NextInSeries(best, true);
		double length = config.GetLength();
		if (length > 0 && second * length / GetRange(section.RelatedScale) > config.GetMajorMaxLength())
			return best;
		return second;
	}

	/// <summary>
	/// The smallest number of the 1, 2, 5, 10, 20 ... series at or above the value, or strictly
	/// above it.
	/// </summary>
	internal static double NextInSeries(double value, bool strictlyAbove)
	{
		double power = Math.Pow(10, Math.Floor(Math.Log10(value)));
		foreach (double factor in new double[] { 1, 2, 5, 10, 20 })
		{
			double candidate = factor * power;
			if (candidate > value || (!strictlyAbove && candidate >= value * (1 - 1e-12)))
				return candidate;
		}
		return 20 * power;
	}
}
