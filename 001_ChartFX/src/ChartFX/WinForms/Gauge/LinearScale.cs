/*
 * Implements a straight scale: a value between Min and Max maps linearly to a distance along the
 * scale, optionally mirrored, and distances map back to clamped values for hit testing. Its length
 * is Size times the gauge's layout width, and its outline sits just above the local axis. Coloured
 * bands come from a strip collection placed first in the root node's layout. During post-update
 * passes it shrinks overflowing labels and nudges edge labels inward. Once layout is done, it
 * resets colliding labels and moves its root origin to match its alignment, while SerializeImpl
 * saves and loads its settings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;

using SysaVo.ChartFX.Base;

namespace ChartFX.WinForms.Gauge
{
    /// <summary>
    /// Represents a linear scale that displays indicators in an axis-grid.
    /// </summary>
    public sealed class LinearScale : Scale, IHasLayout, ISizeable, IInvertable
    {
        // default value
        private const float DefaultSize = 0.8F;
        /// <summary>
        /// The filler volume defaults to the full range, and its setter accepts values from 0 to 1.
        /// </summary>
        private const float DefaultFillerVolume = 1;
        private const bool DefaultInverted = false;

        // members
        private readonly LinearStripCollection stripCollection;
        /// <summary>
        /// Relative length, multiplied by the layout width in AppliedSize.
        /// </summary>
        private float size;
        private float fillerVolume;
        private bool inverted;

        /// <summary>
        /// Alignment and target settings, read by GetOrigin, ResetBounds and rootNode_Update.
        /// </summary>
        private readonly LayoutAttributes layout;

        /// <summary>
        /// Initializes a new instance of the LinearScale class.
        /// </summary>
        public LinearScale() : this(0.0, 100.0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the LinearScale class using the specified boundaries.
        /// </summary>
        /// <param name="min">The minimum value visible on this scale.</param>
        /// <param name="max">The maximum value visible on this scale.</param>
        public LinearScale(double min, double max) : base(min, max)
        {
            inverted = DefaultInverted;
            size = DefaultSize;
            fillerVolume = DefaultFillerVolume;
            // The strip collection is given this scale and put on the strip layer, then inserted
            // at index 0 of the root layout so it comes before the scale's other nodes.
            stripCollection = new LinearStripCollection(this);
            stripCollection.CollectionNode.Pass = LayerOrder.Strips;

            // insert layoutNode into baseNode
            RootNode.Children.Insert(0, stripCollection.CollectionNode);

            layout = new LayoutAttributes(this, false);
        }

        /// <summary>
        /// After the base update, an anchor-point layout moves the root origin by the offset
        /// LabelPlacement computes from the outline size; other targets are placed later in
        /// ResetBounds.
        /// </summary>
        internal override void rootNode_Update(object sender, RenderEventArgs e)
        {
            base.rootNode_Update(sender, e);

            if (Layout.Target == LayoutTarget.AnchorPoint)
            {
                var outline = GetOutline();
                var lay = new LabelPlacement(this, outline.Size, PointF.Empty);
                RootNode.Location = lay.ComputeOffset();
            }
        }

        /// <summary>
        /// Applies the rendering rotation to the configured alignment, so the left, right, top and
        /// bottom cases in GetOrigin and ResetBounds refer to the scale's own frame.
        /// </summary>
        private ContentAlignment GetNormalizedContentAlignment()
        {
            return LabelPlacement.RotateAlignment(Layout.Alignment, RelatedGauge.RenderingSystem.Rotation);
        }

        /// <summary>
        /// The expected label area is the size of the scale's bounds placed at GetOrigin. The
        /// resize, shift and reposition steps all fit labels against this box.
        /// </summary>
        private RectangleF GetMarkerExpectedLayout(PostUpdateContext scaleInfo)
        {
            return new RectangleF(GetOrigin(scaleInfo), scaleInfo.GetBoundsInScale().Size);
        }

        /// <summary>
        /// Anchor-point layouts use the corner of the bounds unchanged; other layouts choose the
        /// corner by alignment.
        /// </summary>
        private PointF GetOrigin(PostUpdateContext scaleInfo)
        {
            var bounds = scaleInfo.GetBoundsInScale();
            if (Layout.Target == LayoutTarget.AnchorPoint)
                return new PointF(bounds.X, bounds.Y);
            else
            {
                var contentAlign = GetNormalizedContentAlignment();
                var indicTwoSides = scaleInfo.GetAllTargets().GetBounds();
                var indicSingleSide = scaleInfo.GetUnmatchedLabelTargets().GetBounds();
                var thisBounds = GetOutline();
                var localX = 0.0f;
                // Horizontally, left alignment keeps the left edge of the single-side labels.
                // Right alignment moves left until the right edges meet: labels at X 2 and width 4
                // with bounds width 10 give 2 - 6 = -4. Centre alignment centres the bounds on the
                // outline: an outline width of 8 gives 0 - (10 - 8)/2 = -1.
                switch (contentAlign)
                {
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.MiddleLeft:
                        localX = indicSingleSide.X;
                        break;
                    case ContentAlignment.BottomRight:
                    case ContentAlignment.TopRight:
                    case ContentAlignment.MiddleRight:
                        localX = indicSingleSide.X - (bounds.Width - indicSingleSide.Width);
                        break;
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.TopCenter:
                        localX = thisBounds.X - (bounds.Width - thisBounds.Width) / 2.0f;
                        break;
                }


                var localY = 0.0f;
                // Vertically, the labels on both sides are used: top keeps their top edge, bottom
                // lines up the bottom edges in the same way, and middle centres on the outline.
                switch (contentAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.TopRight:
                        localY = indicTwoSides.Y;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.MiddleCenter:
                        localY = thisBounds.Y - (bounds.Height - thisBounds.Height) / 2.0f;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.BottomRight:
                        localY = indicTwoSides.Y - (bounds.Height - indicTwoSides.Height);
                        break;
                }

                return new PointF(localX, localY);
            }
        }

        /// <summary>
        /// The first and last labels are the edge labels; the near one is shifted by a positive
        /// amount and the far one by a negative amount.
        /// </summary>
        private void ShiftEdgeLabels(PostUpdateContext scaleInfo)
        {
            var targets = scaleInfo.GetLabelTargets();
            ShiftEdgeLabel(StringAlignment.Near, targets.Leftmost(), scaleInfo);
            ShiftEdgeLabel(StringAlignment.Far, targets.Rightmost(), scaleInfo);
        }

        private void ShiftEdgeLabel(StringAlignment side, HitRecord record, PostUpdateContext scaleInfo)
        {
            if (record == null)
                return;
            var labelTarget = (LabelHitZoneTarget) record.Target();
            // A label that already has an offset keeps it, so repeated passes don't stack shifts.
            if (scaleInfo.GetLayout().HasOffset(labelTarget.Value))
                return;
            var markerBounds = GetMarkerExpectedLayout(scaleInfo);
            // Only labels that stick out of the box while still overlapping it are shifted.
            if (record != null && !record.IsContainedIn(markerBounds) && record.IntersectsWith(markerBounds))
            {
                var best = record.GetLargestRemainder(markerBounds, OverflowAxis.Horizontal);
                // The shift is a fraction of the label width: a best fit 3 wide on a label 10 wide
                // gives 0.3, or -0.3 on the far side.
                var shift = best.Width / record.Width();
                if (side == StringAlignment.Far)
                    shift *= -1.0f;
                var roundedShift = Math.Round(shift, 4);
                // A shift of more than half the label width, such as 0.6, is dropped and the label
                // stays where it is.
                if (Math.Abs(roundedShift) <= 0.5)
                    scaleInfo.GetLayout().SetOffset(labelTarget.Value, shift);
            }
        }

        /// <summary>
        /// Computes one scale factor for all labels: the smallest positive fit ratio among labels
        /// that own their layout and leave the box, or 1 when none do.
        /// </summary>
        private void ResizeMarkerIndicator(PostUpdateContext scaleInfo)
        {
            // determine the layout of this indicator "block" or group
            var markerBounds = GetMarkerExpectedLayout(scaleInfo);
            var targets = scaleInfo.GetLabelTargets();
            var scaleLayout = scaleInfo.GetLayout();
            var factor = 1.0f;
            foreach (HitRecord record in targets)
            {
                if (!record.IsValid() || markerBounds.Contains(record.Bounds()))
                    continue;
                var mode = OverflowAxis.None;
                // Inner labels may shrink in both directions. Edge labels shrink only when too
                // tall, because ShiftEdgeLabels handles their horizontal overflow.
                if (record != targets.Leftmost() && record != targets.Rightmost())
                    mode = OverflowAxis.Both;
                else if (record.ExceedsVertically(markerBounds))
                    mode = OverflowAxis.Vertical;
                if (mode == OverflowAxis.None)
                    continue;

                var best = record.GetLargestRemainder(markerBounds, mode);
                var rate = 1.0f;
                var verticalRate = record.GetVerticalShrinkRatio(best);
                var horizontalRate = record.GetHorizontalShrinkRatio(best);
                switch (mode)
                {
                    case OverflowAxis.Vertical:
                        rate = verticalRate;
                        break;
                    case OverflowAxis.Horizontal:
                        rate = horizontalRate;
                        break;
                    case OverflowAxis.Both:
                        // A zero ratio puts no limit on that axis, so the other ratio decides.
                        // With both set, the smaller wins: horizontal 0.8 and vertical 0.9 give
                        // 0.8.
                        if (horizontalRate == 0)
                            rate = verticalRate;
                        else if (verticalRate == 0)
                            rate = horizontalRate;
                        else
                            rate = Math.Min(horizontalRate, verticalRate);
                        break;
                }

                // Ratios of zero or less leave the factor unchanged.
                if (rate > 0)
                    factor = Math.Min(factor, rate);
            }

            scaleLayout.SetScaleFactor(factor);
        }

        /// <summary>
        /// First gathers the sections of labels that own their layout and lie within the box, using
        /// the global border tolerance. Then it resets the top or bottom shift of each label whose
        /// section is in that set.
        /// </summary>
        private void RepositionIntersectingMarkers(PostUpdateContext scaleInfo)
        {
            var markerBounds = GetMarkerExpectedLayout(scaleInfo);
            var indicators = scaleInfo.GetLabelTargets();
            var allFromScale = new ArrayList();

            // identify those indicators from current scale intersecting indicator
            foreach (HitRecord indicator in indicators)
            {
                if (!indicator.IsValid())
                    continue;
                if (!indicator.FitsWithin(markerBounds, GlobalSettings.Instance.ToleranceWithBorder))
                    continue;
                var labelTarget = (LabelHitZoneTarget) indicator.Target();
                allFromScale.Add(labelTarget.LabeledObject.RelatedBaseSection);
            }

            // If no label lies inside the box, there is nothing to reset.
            if (allFromScale.Count <= 0)
                return;
            // reset invader's top or bottom shift
            foreach (HitRecord indicator in indicators)
            {
                if (!indicator.IsValid())
                    break;
                var labelTarget = (LabelHitZoneTarget) indicator.Target();
                var lInvaders = labelTarget.LabeledObject.RelatedBaseSection;

                foreach (BaseSection bs in allFromScale)
                    if (lInvaders == bs)
                    {
                        scaleInfo.GetLayout().SetOffset(labelTarget.Value, 0f);
                        break;
                    }
            }
        }

        /// <summary>
        /// Places the root origin from the final label bounds; anchor-point layouts were already
        /// placed in rootNode_Update.
        /// </summary>
        private void ResetBounds(PostUpdateContext scaleInfo)
        {
            if (Layout.Target == LayoutTarget.AnchorPoint)
                return;
            var outline = GetOutline();
            LabelPlacement lay;
            var contentAlign = GetNormalizedContentAlignment();
            // Middle alignments place the scale by its outline alone, with no offset.
            if (contentAlign == ContentAlignment.MiddleCenter ||
                contentAlign == ContentAlignment.MiddleLeft ||
                contentAlign == ContentAlignment.MiddleRight)
                lay = new LabelPlacement(this, outline.Size, PointF.Empty);
            else
            {
                var bounds = scaleInfo.GetAllTargets().GetBounds();
                var left = bounds.X;
                // Right and centre alignments negate the labels' left edge; left alignments keep
                // it.
                if (contentAlign == ContentAlignment.BottomRight ||
                    contentAlign == ContentAlignment.TopRight)
                    left *= -1.0f;
                else if (contentAlign == ContentAlignment.BottomCenter ||
                         contentAlign == ContentAlignment.TopCenter)
                    left *= -1.0f;

                // The top is the labels' bottom edge negated: Y -3 with height 5 gives -2.
                var top = -(bounds.Y + bounds.Height);
                lay = new LabelPlacement(this, bounds.Size, new PointF(left, top));
            }

            RootNode.Location = lay.ComputeOffset();
        }

        /// <summary>
        /// Fits labels in two stages: resizing and edge shifting run only while the auto step is
        /// unchanged, and repositioning plus origin placement run once the context reports it is
        /// done.
        /// </summary>
        internal override void PostUpdate(PostUpdateContext e)
        {
            base.PostUpdate(e);

            if (!e.HasAutoStepChanged())
            {
                ResizeMarkerIndicator(e);
                ShiftEdgeLabels(e);
            }

            if (e.IsDone())
            {
                RepositionIntersectingMarkers(e);
                ResetBounds(e);
            }
        }

        internal override float GetTickmarkHashKey(float coordinate)
        {
            // Rounding to five decimals lets coordinates that differ only by float noise, such as
            // 0.1000001 and 0.0999999, share one key.
            return (float) Math.Round(coordinate, 5);
        }

        #region OwnerProperties

        /// <summary>
        /// Gets or sets a value indicating whether this scale runs in the reverse direction.
        /// </summary>
        [EldevexCategory(EldevexCategoryType.Layout)]
        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        [LocalizedDescription("LinearScale.Inverted")]
        public bool Inverted
        {
            get => inverted;
            set
            {
                inverted = value;
                // Each change invalidates the gauge, so it redraws in the new direction.
                InvalidateRelatedGauge();
            }
        }

        #endregion OwnerProperties


        #region Persistence

        /// <summary>
        /// Each field is written or read under a fixed key, with its default passed along. Layout
        /// is stored as an object, and the strips keep their contents and count.
        /// </summary>
        protected override void SerializeImpl(bool bSaving, IPersistBase pers)
        {
            base.SerializeImpl(bSaving, pers);
            pers.Serialize("FillerVolume", ref fillerVolume, DefaultFillerVolume);
            pers.Serialize("Inverted", ref inverted, DefaultInverted);
            pers.Serialize("Layout", layout, null, ObjFlags.Store);
            pers.Serialize("Size", ref size, DefaultSize);
            pers.Serialize("Stripes", stripCollection, null, ObjFlags.PersistContents | ObjFlags.PersistCount);
        }

        #endregion Persistence

        protected override float DefaultThickness => 0.15f;

        /// <summary>
        /// Gets or sets a value between 0.1 and 1.0 (percentage) indicating the amount of FillerVolume. 0.1 -> 10%
        /// </summary>
        [Editor(
            "ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce",
            typeof(System.Drawing.Design.UITypeEditor))]
        [EldevexCategory(EldevexCategoryType.Layout)]
        [LocalizedDescription("LinearScale.FillerVolume")]
        [NotifyParentProperty(true)]
        [Percentage(0.1F, 1.0F, 2)]
        [DefaultValue(DefaultFillerVolume)]
        public float FillerVolume
        {
            get => fillerVolume;
            set
            {
                // Values below 0 or above 1 throw; 0 and 1 themselves are allowed.
                if (value < 0 || value > 1)
                    throw new ArgumentException("The margin should be between zero and one.");
                fillerVolume = value;
                InvalidateRelatedGauge();
            }
        }

        /// <summary>
        /// Gets the collection of stripes on this <see cref="LinearScale"/>.
        /// </summary>
        [LocalizedDescription("LinearScale.Stripes")]
        [EldevexCategory(EldevexCategoryType.Behavior)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        public LinearStripCollection Stripes => stripCollection;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeStripes()
        {
            // Designer code writes the strips only when there is at least one.
            return Stripes.Count != 0;
        }

        /// <summary>
        /// Gets or sets a value between 0.1 and 1.0 (percentage) indicating the Size of this scale. 0.1 -> 10%
        /// </summary>
        [Editor(
            "ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce",
            typeof(System.Drawing.Design.UITypeEditor))]
        [EldevexCategory(EldevexCategoryType.Layout)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LinearScale.Size")]
        [Percentage(0.1F, 1.0F, 1)]
        [DefaultValue(DefaultSize)]
        public float Size
        {
            get => size;
            set
            {
                // Zero or negative sizes throw; the setter has no upper bound.
                if (value <= 0)
                    throw new ArgumentException("The lenght should be greater than zero.");
                size = value;
                InvalidateRelatedGauge();
            }
        }


        /// <summary>
        /// The relative size times the layout width: 0.8 of a width of 1 gives 0.8.
        /// </summary>
        private float AppliedSize => Size * RelatedGauge.RenderingSystem.LayoutBounds.Width;

        [LocalizedDescription("LinearScale.Layout")]
        [EldevexCategory(EldevexCategoryType.Layout)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        public LayoutAttributes Layout => layout;

        private RectangleF GetOutline()
        {
            // The outline runs from x 0 to AppliedSize and from y -AppliedThickness up to 0, so it
            // lies on the negative-y side of the axis.
            return new RectangleF(new PointF(0, -AppliedThickness), new SizeF(AppliedSize, AppliedThickness));
        }

        internal override StripCollection GetStripes()
        {
            return Stripes;
        }

        /// <summary>
        /// Linear mapping: with Min 0, Max 100 and an applied size of 0.8, the value 25 gives
        /// 0.8/100 × 25 = 0.2, or 0.6 when inverted. An empty range returns 0 before any division
        /// takes place.
        /// </summary>
        internal override float GetCoordinate(double value)
        {
            if (Min == Max)
                return 0.0f;
            value = ClampToRange(value);
            var result = AppliedSize / (Max - Min) * (value - Min);
            if (Inverted)
                result = AppliedSize - result;
            return (float) result;
        }


        internal override double GetValue(float coordinate)
        {
            // Reverses GetCoordinate: coordinate 0.2 on that scale gives 0.2 × 100 / 0.8 + 0 = 25.
            // The result is then kept between MinValue and MaxValue.
            if (Inverted)
                coordinate = AppliedSize - coordinate;
            var result = coordinate * (Max - Min) / AppliedSize + Min;
            result = Math.Max(MinValue, result);
            result = Math.Min(MaxValue, result);
            SvgUtils.Placeholder(coordinate, GetCoordinate(result), 3f);
            return result;
        }

        internal override double GetValue(PointF pt, IndicatorSubHitTests hitZone)
        {
            // Only the X distance is used; the point's Y and the hit zone are ignored.
            return GetValue(pt.X);
        }


        internal override AutoStepConfig CreateAutoStepConfiguration()
        {
            return new LinearAutoStepConfiguration(this);
        }

        #region Nested Type: LinearAutoStepConfiguration

        /// <summary>
        /// Auto-step settings based on the scale's length in absolute units.
        /// </summary>
        private sealed class LinearAutoStepConfiguration : AutoStepConfig
        {
            private const float minPixelsPerStep = 3.75F;
            private readonly LinearScale scale;

            public LinearAutoStepConfiguration(LinearScale scale)
            {
                this.scale = scale;
            }

            /// <summary>
            /// The upper bound for a major step is the scale's length converted to absolute units.
            /// </summary>
            public float GetRendererExtent() => scale.RelatedGauge.RenderingSystem.RelativeToAbsolute(scale.AppliedSize);

            float AutoStepConfig.GetMajorMaxLength() => GetRendererExtent();

            /// <summary>
            /// The fixed 0.2 also serves as the minimum length for a major step.
            /// </summary>
            public float GetStepFactor() => 0.2f;

            float AutoStepConfig.GetMajorMinLength() => GetStepFactor();

            /// <summary>
            /// The minor maximum is one relative unit converted to absolute units.
            /// </summary>
            public float GetMinorMaxLength() => scale.RelatedGauge.RenderingSystem.RelativeToAbsolute(1.0F);

            /// <summary>
            /// The step count grows with the layout's aspect ratio and is truncated: width 2 over
            /// height 1 gives 3.75 × 2 = 7.5, which becomes 7.
            /// </summary>
            public int GetStepCount()
            {
                var size = scale.RelatedGauge.RenderingSystem.LayoutBounds.Size;
                var aspect = size.Width / size.Height;
                var result = minPixelsPerStep * aspect;
                return (int) result;
            }

            float AutoStepConfig.GetLength() => GetRendererExtent();

            float AutoStepConfig.BestMajorStep => scale.GetMajorStepLength(GetRendererExtent());

            float AutoStepConfig.SecondToBestMajorStep => GetStepFactor();
        }

        #endregion Nested Type: LinearAutoStepConfiguration
    }
}
