/*
 * Closed numeric range whose bounds are fixed at construction and change afterwards only through
 * ExpandToIncludeValue. Ordering, overlap and containment are passed to IntervalUtil. Equality
 * compares both bounds and both closedness flags.
 */
using System;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Primitives;

namespace ChartFX.WinForms.Gauge
{
	[TypeConverter(typeof(IntervalConverter))]
	internal class Interval : IInterval, IComparable
	{
		double m_min;
		double m_max;

		public Interval(double min, double max)
		{
			m_min = min;
			m_max = max;
		}

		public Interval(IInterval interval)
			: this(interval.MinValue, interval.MaxValue)
		{
		}

		public double Length
		{
			get { return MaxValue - MinValue; }
		}

		#region ICommonInterval Members

		/// <summary>
		/// Always true here; ToString and the equality operator read this flag through the virtual
		/// property, so an override takes part in both.
		/// </summary>
		public virtual bool IsMinValueClose
		{
			get
			{
				return true;
			}
		}

		public virtual bool IsMaxValueClose
		{
			get
			{
				return true;
			}
		}

		public double MinValue
		{
			get { return m_min; }
		}

		public double MaxValue
		{
			get { return m_max; }
		}

		#endregion // ICommonInterval Members

		public override string ToString()
		{
			string s = "{0}{1:0,0}, {2:0,0}{3}";
			// With both bounds closed, an interval from 1 to 5 prints as "[01, 05]", because the
			// "0,0" format pads to two digits.
			return string.Format(s, IsMinValueClose ? "[" : "]", MinValue, MaxValue, IsMaxValueClose ? "]" : "[");
		}
		public int CompareTo( object obj )
		{
			// Ordering depends only on how the minimums compare in IntervalUtil. The cast throws
			// InvalidCastException when obj is not an IInterval.
			return IntervalUtil.CompareMin( this, ( IInterval ) obj );
		}
		public bool Intersect( IInterval interval )
		{
			return IntervalUtil.Overlaps( this, interval );
		}

	    public bool Contains(double value)
	    {
	        return IntervalUtil.ContainsValue(this, value);
	    }

		/// <summary>
		/// Moves only the bound that the value passes. For example, [2, 5] with 7 becomes [2, 7],
		/// and with 1 becomes [1, 5]. NaN fails both comparisons and leaves the interval unchanged.
		/// </summary>
		public void ExpandToIncludeValue( double value )
		{
			if( MinValue > value )
				m_min = value;
			if( MaxValue < value )
				m_max = value;
		}
		#region == и != operators

	    public static bool operator ==(Interval lhs, Interval rhs)
	    {
	        // The casts to object stop these null checks from calling this operator again, which
	        // would recurse.
	        if (((object) lhs == null) && ((object) rhs == null)) return true;
	        if ((((object) lhs) == null) || (((object) rhs) == null)) return false;
	        return ((lhs.MinValue == rhs.MinValue) && (lhs.IsMinValueClose == rhs.IsMinValueClose)) &&
	               ((lhs.MaxValue == rhs.MaxValue) && (lhs.IsMaxValueClose == rhs.IsMaxValueClose));
	    }

	    public static bool operator !=(Interval lhs, Interval rhs)
	    {
	        return !(lhs == rhs);
	    }

		#endregion

		public override bool Equals( object obj )
		{
			var interval = obj as Interval;
			// "as" gives null for anything that is not an Interval, so this returns false for
			// those objects because this instance is never null.
			return this == interval;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hash = MinValue.GetHashCode();
				hash = hash * 31 + MaxValue.GetHashCode();
				hash = hash * 31 + IsMinValueClose.GetHashCode();
				hash = hash * 31 + IsMaxValueClose.GetHashCode();
				return hash;
			}
		}
	}
}
