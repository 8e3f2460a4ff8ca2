namespace ChartFX.WinForms.Gauge
{
    using ChartFX.WinForms.Gauge.HitDetection;
    using System;

    /// <summary>
    /// Provides data for the GetTip event.
    /// </summary>
    public sealed class GetTipEventArgs : EventArgs
    {
        private readonly HitTestTargetStack m_foundTargets;

        internal GetTipEventArgs(HitTestTargetStack stack)
        {
            if (stack == null)
                throw new ArgumentNullException("stack");
            if (stack.Count == 0)
                throw new ArgumentException("The stack is empty");
            m_foundTargets = (HitTestTargetStack)stack.Clone();
        }

        /// <summary>
        /// Gets the item whose tip is requested.
        /// </summary>
        public IHitTestTarget SelectedTarget
        {
            get
            {
                return this.FoundTargets.TopMostNoneEmptyTarget;
            }
        }

        /// <summary>
        /// Gets the hit detection stack - which tells what is the area under the current
        /// spot (in the mouse case).
        /// </summary>
        public HitTestTargetStack FoundTargets
        {
            get
            {
                return (HitTestTargetStack)m_foundTargets.Clone();
            }
        }
    }
}
