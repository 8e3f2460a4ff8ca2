/*
 * Describes the allowed range and decimal precision of a numeric property for the designer's
 * percentage editor; the values are checked once at construction and only read afterwards.
 */
using System;
using ChartFX.WinForms.Gauge.Designer.Services;

namespace ChartFX.WinForms.Gauge.Designer
{
	[AttributeUsage(AttributeTargets.Property)]
	internal class PercentageAttribute : Attribute, IPercentageAttribute
	{
		#region Members

		private readonly float m_min;
		private readonly float m_max;
		private readonly int m_precision;

		#endregion

		#region Constructors And Destructors

		public PercentageAttribute(float min, float max, int precision)
		{
			// Requires min < max and a precision of zero or more; the precision must also cover
			// the decimals of both bounds, so a bound needing two decimals with precision 0
			// throws.
			if (min >= max) throw new ArgumentException("The min value should be greater than the max.");
			if (precision < 0) throw new ArgumentException("The precision should be greater than or equal to zero.");
			int minPrecision = GetDecimalCount(min);
			int maxPrecision = GetDecimalCount(max);
			if (minPrecision > precision || maxPrecision > precision)
				throw new ArgumentException("The precision is too low for the min or max arguments.");

			m_max = max;
			m_min = min;
			m_precision = precision;
		}

		/// <summary>
		/// Derives the precision from the smaller of the two AngleMath.GetDecimalPlaces results,
		/// taken as an absolute value.
		/// </summary>
		public PercentageAttribute(float min, float max):this(min, max, Math.Abs(Math.Min(AngleMath.GetDecimalPlaces(min), AngleMath.GetDecimalPlaces(max)))){}

		#endregion

		#region Other Members

		private static int GetDecimalCount(float value)
		{
			// A negative GetDecimalPlaces result counts as that many decimal places and is
			// returned as a positive number; zero or positive results give zero.
			return Math.Abs(Math.Min(0,AngleMath.GetDecimalPlaces(value)));
		}


		#endregion

		#region Accessors

		public float Min
		{
			get { return m_min; }
		}

		public float Max
		{
			get { return m_max; }
		}

		public int Precision
		{
			get { return m_precision; }
		}

		#endregion
	}
}
