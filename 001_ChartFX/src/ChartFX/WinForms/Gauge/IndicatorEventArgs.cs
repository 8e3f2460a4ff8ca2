namespace ChartFX.WinForms.Gauge
{
    using ChartFX.WinForms.Gauge.Primitives;
    using System;

    /// <summary>
    /// Provides data for the events OnMoving, OnMoved, OnMovingAt, OnMovedAt, OnMovingFrom and
    /// OnMovedTo of the Indicator.
    /// </summary>
    public class IndicatorEventArgs : EventArgs
    {
        private readonly Indicator m_indicator;

        /// <summary>
        /// Initializes a new instance of the IndicatorEventArgs class.
        /// </summary>
        /// <param name="indicator">The Indicator instance associated with the Indicator.OnMoving, 
        /// Indicator.OnMovingAt, Indicator.OnMovingFrom, Indicator.OnMoved, 
        /// Indicator.OnMovedAt or Indicator.OnMovedTo event.</param>
        public IndicatorEventArgs(Indicator indicator)
        {
            if (indicator == null)
                throw new ArgumentNullException("indicator");
            this.m_indicator = indicator;
        }

        /// <summary>
        /// Gets the Indicator instance associated with the Indicator.OnMoving, 
        /// Indicator.OnMovingAt, Indicator.OnMovingFrom, Indicator.OnMoved, 
        /// Indicator.OnMovedAt or Indicator.OnMovedTo event.
        /// </summary>
        public Indicator Indicator
        {
            get { return this.m_indicator; }
        }
   }
	
    /// <summary>
    /// Provides data for the events OnMovingAt, OnMovedAt, OnMovingFrom and
    /// OnMovedTo of the Indicator.
    /// </summary>
    public sealed class RangeEventArgs : IndicatorEventArgs
    {
        private readonly IRange m_range;
        
        /// <summary>
        /// Initializes a new instance of the RangeEventArgs class.
        /// </summary>
        /// <param name="range">One of the Indicator.OnMovingAt.Range collection.</param>
        /// <param name="indicator">The Indicator instance associated with the Indicator.OnMovingAt, 
        /// Indicator.OnMovedAt, Indicator.OnMovingFrom or Indicator.OnMovedTo event.</param>
        public RangeEventArgs(IRange range, Indicator indicator):base(indicator)
        {
            if (range == null)
                throw new ArgumentNullException("range");
            this.m_range = range;
        }

        /// <summary>
        /// Gets one of the Range object in the Indicator.OnMovingAt, Indicator.OnMovingFrom
        /// Indicator.OnMovedAt or Indicator.OnMovedTo collection.
        /// </summary>
        public IRange Range
        {
            get { return this.m_range; }
        }
    }
}
