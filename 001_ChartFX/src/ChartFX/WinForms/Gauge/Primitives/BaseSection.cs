/*
 * Models a value range on a scale that owns a tickmark set and a scale-bar node, both hung under
 * its root render node. On each root update it rebuilds the scale-bar renderer from its Support
 * bar. ClearTickmarks empties the tickmark node and the closed-end marks, while AddEndTickmarks
 * and AddStepTickmarks feed ticks to a layout sink. Which end counts as closed depends on the
 * MinAlwaysDisplayed and MaxAlwaysDisplayed flags, read according to whether Min lies below Max.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.HitDetection;
using SysaVo.ChartFX.Base;

namespace ChartFX.WinForms.Gauge.Primitives {
    /// <summary>
    /// Represents a generic section with tickmark and/or scalebar visual
    /// properties.
    /// </summary>
    [TypeConverter(typeof(ColorPropertyConverter))]
    public abstract class BaseSection : Range {
        private const bool m_bDefaultMinAlwaysDisplayed = false;
        private const bool m_bDefaultMaxAlwaysDisplayed = false;

        private bool m_bMinAlwaysDisplayed;
        private bool m_bMaxAlwaysDisplayed;

        private readonly TickmarkSet m_tickmarkSet;

        private readonly ElementNode m_ScalebarNode;

        /// <summary>
        /// Closed-end marks set by MarkMinValueClose and MarkMaxValueClose and cleared by
        /// ResetValueClose. They are consulted only when the always-displayed flags do not already
        /// close that end.
        /// </summary>
        private bool m_bMinValueClose, m_bMaxValueClose;

        internal BaseSection(double min, double max, Color color) : base(min, max, color) {
            m_bMinAlwaysDisplayed = m_bDefaultMinAlwaysDisplayed;
            m_bMaxAlwaysDisplayed = m_bDefaultMaxAlwaysDisplayed;
            m_ScalebarNode = new ElementNode();
            m_ScalebarNode.Pass = LayerOrder.Back;
            RootNode.Children.Add(m_ScalebarNode);

            m_tickmarkSet = new TickmarkSet(this);
            RootNode.Children.Add(m_tickmarkSet.RootNode);
        }

        protected override void SerializeImpl(bool bSaving, IPersistBase pers) {
            base.SerializeImpl(bSaving, pers);

            pers.Serialize("MaxAlwaysDisplayed", ref m_bMaxAlwaysDisplayed, m_bDefaultMaxAlwaysDisplayed);
            pers.Serialize("MinAlwaysDisplayed", ref m_bMinAlwaysDisplayed, m_bDefaultMinAlwaysDisplayed);
            pers.Serialize("Tickmarks", m_tickmarkSet, null, ObjFlags.Content);
        }

        #region Tickmarks
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [EldevexCategory(EldevexCategoryType.Tickmarks)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("BaseSection.Tickmarks")]
        public TickmarkSet Tickmarks {
            get {
                return m_tickmarkSet;
            }
        }
        #endregion

        /// <summary>
        /// Returns the tickmark set's hit-test bounds with the scale bar's bounds appended to the
        /// same collection.
        /// </summary>
        internal HitTestCollection BuildTickmarkNodes(RenderEventArgs action) {
            HitTestCollection otherNode = action.GetBounds(m_tickmarkSet.RootNode);
            HitTestCollection hatchNode = action.GetBounds(m_ScalebarNode);
            otherNode.AddRange(hatchNode);
            return otherNode;
        }

        #region MaxAlwaysDisplayed
        [LocalizedDescription( "BaseSection.MaxAlwaysDisplayed" )]
        [DefaultValue(m_bDefaultMaxAlwaysDisplayed)]
        [NotifyParentProperty(true)]
        [EldevexCategory(EldevexCategoryType.Behavior)]
        public bool MaxAlwaysDisplayed {
            get {
                return m_bMaxAlwaysDisplayed;
            }
            set {
                m_bMaxAlwaysDisplayed = value;
                InvalidateRelatedGauge();
            }
        }
        #endregion

        #region MinAlwaysDisplayed
        [LocalizedDescription("BaseSection.MinAlwaysDisplayed")]
        [NotifyParentProperty(true)]
        [EldevexCategory(EldevexCategoryType.Behavior)]
        [DefaultValue(m_bDefaultMinAlwaysDisplayed)]
        public bool MinAlwaysDisplayed {
            get {
                return m_bMinAlwaysDisplayed;
            }
            set {
                m_bMinAlwaysDisplayed = value;
                InvalidateRelatedGauge();
            }
        }
        #endregion

        /// <summary>
        /// The lower end (MinValue) is closed when the flag belonging to whichever property holds
        /// the lower value is set. That is MinAlwaysDisplayed when Min &lt;= Max and
        /// MaxAlwaysDisplayed when Min &gt;= Max; with Min == Max either flag closes it.
        /// </summary>
        internal override bool IsMinValueClose {
            get {
                if (Min <= Max && MinAlwaysDisplayed ||
                    Min >= Max && MaxAlwaysDisplayed)
                    return true;

                return m_bMinValueClose;
            }
        }

        internal void MarkMinValueClose() {
            m_bMinValueClose = true;
        }

        /// <summary>
        /// Mirror of IsMinValueClose for the upper end. With Min=80 and Max=20, MinAlwaysDisplayed
        /// closes the upper end.
        /// </summary>
        internal override bool IsMaxValueClose {
            get {
                if (Min <= Max && MaxAlwaysDisplayed ||
                    Min >= Max && MinAlwaysDisplayed)
                    return true;

                return m_bMaxValueClose;
            }
        }

        internal void MarkMaxValueClose() {
            m_bMaxValueClose = true;
        }

        internal void ResetValueClose() {
            m_bMinValueClose = m_bMaxValueClose = false;
        }

        internal void AddEndTickmarks(ILayoutSink tsl) {
            // The tickmark chosen by ChooseLowestStep is used for both end ticks. Without one, no
            // end ticks are added.
            Tickmark defaultTickmark = Tickmarks.ChooseLowestStep();

            if (defaultTickmark == null)
                return;

            // Maps the flags onto the numeric ends. For Min=80 and Max=20, the lower end 20
            // follows MaxAlwaysDisplayed and the upper end 80 follows MinAlwaysDisplayed. When Min
            // == Max, both ends follow MaxAlwaysDisplayed.
            bool bMinPresent = Min < Max ? MinAlwaysDisplayed : MaxAlwaysDisplayed;
            bool bMaxPresent = Min > Max ? MinAlwaysDisplayed : MaxAlwaysDisplayed;

            if (bMinPresent && MinValue >= RelatedScale.MinValue) {
                TickLayout ts = new TickLayout(defaultTickmark, MinValue);

                tsl.AddTick(ts);
            }

            if (bMaxPresent && MaxValue <= RelatedScale.MaxValue) {
                TickLayout ts = new TickLayout(defaultTickmark, MaxValue);

                tsl.AddTick(ts);
            }
        }

        /// <summary>
        /// Walks the section in steps of the tickmark's applied step, starting at the end the scale
        /// treats as its origin, and hands each value with its coordinate to the sink. A zero step
        /// or a hidden tickmark adds nothing.
        /// </summary>
        internal void AddStepTickmarks(RangeInterval section, Tickmark tm, bool bForce, ILayoutSink tickmarkScales) {
            double step = tm.AppliedStep;

            if (step == 0 || !tm.Visible)
                return;

            bool bWalkDensedFromBottom = RelatedScale.IsFromMinToMax;

            float deltaWalkedDensed, minDeltaWalkedDensed;
            double minValue;

            if(bWalkDensedFromBottom) {	//	walk from the min to the max
                deltaWalkedDensed = RelatedScale.GetCoordinate(section.MinValue);
                // The coordinate distance covered by one step, measured at the scale's start. The
                // tick coordinate is moved by this amount on each iteration instead of being
                // recomputed per value.
                minDeltaWalkedDensed = RelatedScale.GetCoordinate(RelatedScale.MinValue) - RelatedScale.GetCoordinate(RelatedScale.MinValue + step);
                minValue = section.MinValue;
            } else { //	walk from the max to the min
                deltaWalkedDensed = RelatedScale.GetCoordinate(section.MaxValue);
                minDeltaWalkedDensed = RelatedScale.GetCoordinate(RelatedScale.MaxValue) - RelatedScale.GetCoordinate(RelatedScale.MaxValue - step);
                minValue = section.MaxValue;
            }

            int nInt = 1;
            double dTmp = minValue;

            // For example, step 10 over section 20..50 walking from the bottom yields 20, 30, 40
            // and 50, then stops at 60 because 60 - 20 exceeds 50 - 20. Walking from the top
            // yields 50 down to 20 and stops at 10.
            while (true) {
                if (bWalkDensedFromBottom == true) {
                    if (dTmp - minValue > section.MaxValue - minValue)
                        break;
                } else if (dTmp - section.MinValue < 0)
                    break;

                // A step that spans zero distance ends the walk before any tick is added.
                if (minDeltaWalkedDensed == 0)
                    break;

                TickLayout ts = new TickLayout(tm, dTmp, deltaWalkedDensed);
                tickmarkScales.AddStepTick(ts);

                // Values are recomputed from the start as start ± step × count rather than
                // accumulated, so floating-point rounding does not build up over many ticks.
                if (bWalkDensedFromBottom == true)
                    dTmp = minValue + step * nInt;
                else
                    dTmp = minValue - step * nInt;

                deltaWalkedDensed -= minDeltaWalkedDensed;
                nInt++;
            }
        }

        internal void ClearTickmarks() {
            Tickmarks.RootNode.Children.Clear();
            ResetValueClose();
        }

        /// <summary>
        /// The scale-bar child is rebuilt from scratch on every update and left empty when the
        /// section is hidden. Support must be a BaseSectionBar that is also an IHitTestTarget for
        /// the casts to succeed.
        /// </summary>
        internal override void rootNode_Update(object sender, RenderEventArgs e) {
            m_ScalebarNode.Children.Clear();

            if (Visible == false)
                return;

            //	update the scale bar node
            if (Support.Visible)
                m_ScalebarNode.Children.Add(new ScaleStripRenderer((IHitTestTarget) Support, ((BaseSectionBar) Support).Adapter, RelatedScale));
        }
    }
}
