/*
 * Maps values on a radial scale to angles around a pivot and maps angles or points back to values.
 * A value between Min and Max is placed linearly along the sweep from the start angle, and the
 * reverse mapping clamps its result to the range. StartAngle and SweepAngle are stored as set, but
 * all mapping reads the applied angles from an AllowableAngleResolver. The resolver gets the raw
 * angles through the private AngleSource and is invalidated whenever either angle or the frame
 * changes. After each update, PostUpdate arranges the scale: its root node is scaled to Radius, or
 * shrunk so that the farthest visible label or tick stays within distance 1 of the origin. The
 * collection class at the end types the inherited scale collection to RadialScale.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;
using ChartFX.WinForms.Gauge.Internal;
using ChartFX.WinForms.Gauge.Customization;
using System.Drawing.Design;

namespace ChartFX.WinForms.Gauge
{
    #region RadialScale

    /// <summary>
    /// A scale that is based on radial geometry.
    /// </summary>
    public sealed class RadialScale : Scale
    {
        #region Definitions

        /// <summary>
        /// Default angles in degrees. The default sweep is negative, and GetValue uses the sign of
        /// the sweep to decide which way to wrap a coordinate past the start angle.
        /// </summary>
        const float defaultStartAngle = 225f;
        const float defaultSweepAngle = -270f;
        /// <summary>
        /// Used as the root node scale when fitting is off or not needed, and passed as the default
        /// when Radius is serialized.
        /// </summary>
        const float defaultRadius = 0.9f;
        float m_startAngle;
        float m_sweepAngle;
        /// <summary>
        /// PointF.Empty means no explicit pivot. Only then may ArrangeScale auto-fit the scale, and
        /// only a non-empty pivot is serialized.
        /// </summary>
        PointF m_pivot;
        float m_radius;
        readonly RadialStripCollection m_stripes;
        readonly RadialCap m_cap;

		/// <summary>
		/// Holds the angles that GetCoordinate and GetValue actually use. It must be invalidated
		/// whenever StartAngle, SweepAngle or the frame changes, or the mapping would keep using
		/// the old angles.
		/// </summary>
		readonly AllowableAngleResolver m_appliedAngles;

        #endregion

        #region Constructors / Initialize

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialScale"/> class.
        /// </summary>
        public RadialScale()
            : this(0, 100)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialScale"/> class.
        /// </summary>
        public RadialScale(double min, double max)
            : this(min, max, defaultStartAngle, defaultSweepAngle)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialScale"/> class.
        /// </summary>
        public RadialScale(double min, double max, float startAngle, float sweepAngle)
            : base(min, max)
        {
			// The resolver is created before StartAngle and SweepAngle are assigned, because both
			// setters call Invalidate on it.
			this.m_appliedAngles = new AllowableAngleResolver(new AngleSource(this) );
            StartAngle = startAngle;
            SweepAngle = sweepAngle;
            // Radius is assigned through the field, so it skips the setter's check and the gauge
            // invalidation.
            this.m_radius = defaultRadius;
            this.m_pivot = PointF.Empty;
            // The stripes node is attached to the background layer and inserted at index 0 of the
            // root descriptor, ahead of the other scale parts; the cap's node is appended after
            // them.
            this.m_stripes = new RadialStripCollection(this);
            this.m_stripes.CollectionNode.Pass = LayerOrder.Background;
            RootNode.Children.Insert(0, this.m_stripes.CollectionNode);
            this.m_cap = new RadialCap(this);
            RootNode.Children.Add(this.m_cap.RootNode);
        }

        #endregion

        #region Public Properties / Events
        /// <summary>
        /// Gets or sets scale's pivot point.
        /// </summary>
        [EldevexCategoryAttribute(EldevexCategoryType.Layout)]
        [EditorAttribute("ChartFX.Designer.Gauge.LocationEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
        [NotifyParentPropertyAttribute(true)]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [TypeConverterAttribute(typeof(PointFConverter))]
        [LocalizedDescription("RadialScale.Pivot")]
        public PointF Pivot
        {
            get { return this.m_pivot; }
            set
            {
                // Any pivot change invalidates the gauge so that PostUpdate applies it again. A
                // non-empty pivot also turns off auto-fitting in ArrangeScale.
                this.m_pivot = value;
                InvalidateRelatedGauge();
            }
        }
        /// <summary>
        /// Indicates whether <see cref="Pivot"/> property should be serialized.
        /// </summary>
        /// <returns>True if <see cref="Pivot"/> property should be serialized, otherwise False.</returns>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool ShouldSerializePivot()
        {
            // Matches ResetPivot: the empty default is not written, and resetting restores it.
            return this.Pivot != PointF.Empty;
        }

        /// <summary>
        /// Resets pivot to default value.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetPivot()
        {
            this.Pivot = PointF.Empty;
        }

        /// <summary>
        /// Gets or sets  serializable pivot value.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public GfxPointF SerializablePivot
        {
            // Pivot itself is hidden from designer serialization; it is written through this
            // GfxPointF wrapper instead.
            get { return new GfxPointF(Pivot); }
            set { this.Pivot = (PointF)value; }
        }
        /// <summary>
        /// Indicates whether <see cref="SerializablePivot"/> property should be serialized.
        /// </summary>
        /// <returns>True if <see cref="SerializablePivot"/> property should be serialized, otherwise False.</returns>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool ShouldSerializeSerializablePivot()
        {
            // Uses the same condition as Pivot, so an empty pivot is written by neither property.
            return this.ShouldSerializePivot();
        }

		internal override float GetTickmarkHashKey(float coordinate)
		{
			// Tick marks are keyed by their normalized angle rounded to two decimals. For example,
			// 12.341 and 12.344 share the key 12.34, as do any angles that normalize to the same
			// value.
			return (float)Math.Round( AngleMath.NormalizeAngle(coordinate), 2);
		}
        #endregion
        #region Hack
        /// <summary>
        /// Arranging waits until the context reports that it is done, because ArrangeScale measures
        /// the label and tick targets collected there. The pivot is then converted by the rendering
        /// system's ScaleToMaximumRadius and set on the root node.
        /// </summary>
        internal override void PostUpdate(PostUpdateContext e)
        {
            base.PostUpdate(e);
            if (e.IsDone())
            {
                this.ArrangeScale(e);
				this.RootNode.Location = this.RelatedGauge.RenderingSystem.ScaleToMaximumRadius( this.Pivot);
            }
        }
        /// <summary>
        /// Fitting applies only when no pivot is set, the scale is visible and the global AutoFit
        /// performance flag is on.
        /// </summary>
        private bool CheckScaleNeedsFitting()
        {
            return this.Pivot == PointF.Empty && this.Visible && (GlobalSettings.Instance.Performance & RenderFlags.AutoFit) != 0;
        }

        /// <summary>
        /// The root node scale ends up as the smaller of Radius and 1 divided by the farthest
        /// visible target distance. Example: Radius 0.9 and a farthest distance of 1.25 give 1.125
        /// &gt; 1, so the scale is 1 / 1.25 = 0.8; a distance of 1.0 gives 0.9 &lt;= 1, so Radius
        /// is kept.
        /// </summary>
        private void ArrangeScale(PostUpdateContext e)
        {
            // An invisible scale returns without touching the root node's scale.
            if (!this.Visible)
                return;
            float scale;
            if (!this.CheckScaleNeedsFitting())
                scale = this.Radius;
			else
			{
				// The value -1 stands for no visible target found. The product with Radius is then
				// negative, and Radius is used.
				float maxRadius = -1f;
				foreach (HitRecord elementView in e.GetLabelAndTickTargets())
				{
					if (!elementView.IsValid())
						continue;
					// Distance from the origin to the farthest point of this element's bounds.
					float elemRadius = SvgUtils.MaxDistanceToRect(PointF.Empty, elementView.Bounds());
					maxRadius = Math.Max(elemRadius, maxRadius);
				}
				if (maxRadius * this.Radius <= 1)
					scale = this.Radius;
				else
					scale = 1/maxRadius;
			}

			this.RootNode.Size = scale;
        }
        #endregion

        #region Public Layout Properties

        /// <summary>
        /// Gets or sets the radius scale should occupy. 
        /// </summary>
        [EldevexCategoryAttribute(EldevexCategoryType.Layout)]
        [DefaultValue(defaultRadius)]
        [EditorAttribute("ChartFX.Designer.Gauge.PercentageEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
        [ChartFX.WinForms.Gauge.Designer.Percentage(0.2f, 1f, 2)]
        [NotifyParentPropertyAttribute(true)]
        [LocalizedDescription("RadialScale.Radius")]
        public float Radius
        {
            get { return this.m_radius; }
            // Zero or negative values throw before the field changes, so the stored radius stays
            // positive when set through this property.
            set
            {
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("value", "The radius should be greater than zero.");
                this.m_radius = value;
                InvalidateRelatedGauge();
            }
        }
        #endregion

        /// <summary>
        /// The same method saves and loads, depending on bSaving. The cap and stripes are handled
        /// as child objects, and the pivot as a point.
        /// </summary>
        protected override void SerializeImpl(bool bSaving, IPersistBase pers)
        {
            base.SerializeImpl(bSaving, pers);
            pers.Serialize("Cap", this.m_cap, this.m_cap.GetType().Name, (ObjFlags)256);
            PointData.SerializePoint(bSaving, pers, ref this.m_pivot, "Pivot");
            pers.Serialize("Radius", ref this.m_radius, defaultRadius);
            // On load, the radius read into the field is passed back through the setter, so it is
            // checked and the gauge is invalidated.
            if (!bSaving)
                Radius = this.m_radius;
            // The angles are read into their fields and, on load, passed back through the
            // StartAngle and SweepAngle setters.
            pers.Serialize("StartAngle", ref this.m_startAngle, defaultStartAngle);
            pers.Serialize("SweepAngle", ref this.m_sweepAngle, defaultSweepAngle);
            if (!bSaving)
            {
                StartAngle = this.m_startAngle;
                SweepAngle = this.m_sweepAngle;
            }
            pers.Serialize("Stripes", this.m_stripes, null, (ObjFlags)260);
        }

        #region Public Appearance Properties

        /// <summary>
        /// Gets the collection of scale stripes. 
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [NotifyParentPropertyAttribute(true)]
        [LocalizedDescription("RadialScale.Stripes")]
        [EldevexCategoryAttribute(EldevexCategoryType.Behavior)]
        public RadialStripCollection Stripes
        {
            get { return this.m_stripes; }
        }

        /// <summary>
        /// Indicates whether <see cref="Stripes"/> property should be serialized.
        /// </summary>
        /// <returns>True if <see cref="Stripes"/> property should be serialized, otherwise False.</returns>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public bool ShouldSerializeStripes()
        {
            // Stripes are serialized only when the collection has at least one item.
            return this.Stripes.Count != 0;
        }
        #endregion		

		/// <summary>
		/// A frame change invalidates the applied angles, as the angle setters do, but does not
		/// invalidate the gauge.
		/// </summary>
		protected override void OnFrameChanged(object sender, EventArgs e)
		{
			m_appliedAngles.Invalidate();
		}
        #region Basic Members (Initialization, Property Getters, ...)

        /// <summary>
        /// Gets or sets the angle on which scale should start. 
        /// </summary>
        [EldevexCategoryAttribute(EldevexCategoryType.Layout)]
        [NotifyParentPropertyAttribute(true)]
        [DefaultValue(defaultStartAngle)]
        [TypeConverterAttribute(typeof(AppliedSingleConverter))]
        [LocalizedDescription("RadialScale.StartAngle")]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [EditorAttribute("ChartFX.Designer.Gauge.RadialScaleStartAngleEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
        public float StartAngle
        {
            get { return this.m_startAngle; }
            set
            {
				// The start angle is stored normalized, whereas the sweep goes through
				// AngleMath.ModuloAngle. Both setters invalidate the applied angles that the
				// mapping methods read.
				this.m_startAngle = AngleMath.NormalizeAngle(value);
				InvalidateRelatedGauge();
				this.m_appliedAngles.Invalidate();
            }
        }

        /// <summary>
        /// Gets start angle to which provided value was applied.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public float AppliedStartAngle
        {
			// This resolved start angle, not StartAngle, is what GetCoordinate and GetValue use.
			get { return m_appliedAngles.StartAngle;}
        }

        /// <summary>
        /// Gets or sets the angle through which scale should be swept. 
        /// </summary>
        [EldevexCategoryAttribute(EldevexCategoryType.Layout)]
        [NotifyParentPropertyAttribute(true)]
        [DefaultValue(defaultSweepAngle)]
        [TypeConverterAttribute(typeof(AppliedSingleConverter))]
        [LocalizedDescription("RadialScale.SweepAngle")]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [EditorAttribute("ChartFX.Designer.Gauge.RadialScaleSweepAngleEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
        public float SweepAngle
        {
            get { return this.m_sweepAngle; }
            set 
            {
				this.m_sweepAngle = AngleMath.ModuloAngle(value);
				 m_appliedAngles.Invalidate();
				InvalidateRelatedGauge();
            }
        }

        /// <summary>
        /// Sweep angle to which provided value was applied.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public float AppliedSweepAngle
        {
			// Resolved sweep used by the mapping methods; its absolute value is also the length
			// used for automatic step calculation.
			get { return m_appliedAngles.SweepAngle;}
        }



        #endregion

        #region Scale Parts
        /// <summary>
        /// Gets cap of the gauge.
        /// </summary>
        [EldevexCategoryAttribute(EldevexCategoryType.Appearance)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [NotifyParentPropertyAttribute(true)]
        [Description("RadialScale.Cap")]
        public RadialCap Cap
        {
            get { return this.m_cap; }
        }
        #endregion

        #region Basic Value computing

        internal override StripCollection GetStripes()
        {
            return this.Stripes;
        }

		/// <summary>
		/// Linear mapping of a clamped value onto the applied sweep. Example: Min 0, Max 100, start
		/// 225, sweep -270: value 50 gives 225 + 50 * -270 / 100 = 90, and value 100 gives -45
		/// before normalization.
		/// </summary>
		internal override float GetCoordinate(Double value)
		{
			float start = this.m_appliedAngles.StartAngle;
			float sweep = this.m_appliedAngles.SweepAngle;
			// A zero-width range or a zero sweep returns the start angle, so the division below
			// never divides by zero.
			if (Min == Max || sweep == 0)
				return start;
			value = ClampToRange(value);
			double angle = start + ( value - Min) * sweep / (Max - Min);

			return AngleMath.NormalizeAngle((float)angle);
		}
        /// <summary>
        /// Decides whether the arc from valueA to valueB runs along the sweep. The angle of the
        /// midpoint value is compared with B's angle, both measured from A's angle and normalized:
        /// a midpoint that lies before B gives SweepedIn, otherwise SweepedOut.
        /// </summary>
        internal RangeSide GetRangeSide(double valueA, double valueB)
        {
            float coordinateA = GetCoordinate(valueA);

            float coordinateB = GetCoordinate(valueB);
            double midPoint = Math.Min(valueA, valueB) + Math.Abs(valueB - valueA) / 2;
            float midCoordinate = GetCoordinate(midPoint);

            if (AngleMath.NormalizeAngle(midCoordinate - coordinateA) < AngleMath.NormalizeAngle(coordinateB - coordinateA))
                return RangeSide.SweepedIn;

            return RangeSide.SweepedOut;
        }
        /// <summary>
        /// Inverts GetCoordinate. Example with Min 0, Max 100, start 225, sweep -270: coordinate 90
        /// is below the start, and the sweep is negative, so it is not shifted; the value is 0 +
        /// (90 - 225) * 100 / -270 = 50.
        /// </summary>
        internal override double GetValue(float coordinate)
        {
			float start = m_appliedAngles.StartAngle;
			float sweep = m_appliedAngles.SweepAngle;

            // After normalizing, the coordinate is moved by a full turn when needed so that it
            // lies on the side of the start angle toward which the sweep runs. This keeps angles
            // past a wrap-around on the correct side.
            coordinate = AngleMath.NormalizeAngle(coordinate);
			if (coordinate > start && sweep < 0)
				coordinate -= 360;
			else if (coordinate < start && sweep > 0)
				coordinate += 360;
			
			// Unlike GetCoordinate, this division has no guard against a zero sweep.
			double value = Min + (coordinate - start) * (Max - Min)/ sweep ;
            SvgUtils.Placeholder(AngleMath.NormalizeAngle(coordinate), GetCoordinate(value), 3f);

            // A value outside the range means the angle lies in the gap outside the sweep. It
            // snaps to Min or Max, depending on whether the start angle or the angle of Max is
            // nearer to the coordinate according to PickNearerValue.
            if (value != ClampToRange(value))
            {
                float maxCoord = GetCoordinate(Max);            
                return GaugeUtilities.PickNearerValue(start, maxCoord, coordinate) == start ? Min : Max;
            }

            return value;
        }

        /// <summary>
        /// Converts a point to its angle around the origin and then to a value through
        /// GetValue(float), so the result is always clamped to the range.
        /// </summary>
        internal override double GetValue(PointF pt, IndicatorSubHitTests hitZone)
        {
					float angle = AngleMath.GetAngleOfPoint(pt);
					// A drag on the indicator's bottom hit zone is read in the opposite direction
					// by turning the angle 180 degrees.
					if (hitZone == IndicatorSubHitTests.IndicatorDraggableBottom)
							angle += 180;
                    return GetValue(angle);
        }

        #endregion

        /// <summary>
        /// Automatic steps on a radial scale are computed in degrees of the applied sweep.
        /// </summary>
        internal override AutoStepConfig CreateAutoStepConfiguration()
        {
            return new AutoStepConfiguration(this);
        }


		/// <summary>
		/// Gives the resolver the raw StartAngle and SweepAngle of the owning scale, plus the scale
		/// itself. The resolver turns these into the applied angles.
		/// </summary>
		private class AngleSource : IRadialMetrics
		{
			readonly RadialScale m_owner;

			public AngleSource(RadialScale scale)
			{
				this.m_owner = scale;
			}

			float IRadialMetrics.GetStartAngle()
			{
				return m_owner.StartAngle;
			}
			float IRadialMetrics.GetSweepAngle()
			{
				return m_owner.SweepAngle;
			}
			RadialScale IRadialMetrics.GetScale()
			{
				return m_owner;
			}
			
		}

		/// <summary>
		/// The step length is the absolute applied sweep in degrees, with a minimum step of 20
		/// degrees, a maximum length of 360 degrees and at most 15 steps.
		/// </summary>
		private sealed class AutoStepConfiguration : AutoStepConfig
		{
			readonly RadialScale m_owner;

			public AutoStepConfiguration(RadialScale scale)
			{
				this.m_owner = scale;
			}

			/// <summary>
			/// Direction is dropped here, so sweeps of -270 and 270 both give a length of 270.
			/// </summary>
			public float GetAbsoluteSweep()
			{
				return Math.Abs(m_owner.AppliedSweepAngle);
			}

			float AutoStepConfig.GetLength()
			{
				return this.GetAbsoluteSweep();
			}

			public float GetMinimumStep()
			{
				return 20f;
			}

			public float GetMaximumLength()
			{
				return 360f;
			}

			public int GetMaximumStepCount()
			{
				return 15;
			}

			float AutoStepConfig.GetMajorMinLength()
			{
				return GetMinimumStep();
			}

			float AutoStepConfig.GetMajorMaxLength()
			{
				return GetMaximumLength();
			}

			int AutoStepConfig.GetStepCount()
			{
				return GetMaximumStepCount();
			}

			float AutoStepConfig.BestMajorStep
			{
				get { return m_owner.GetMajorStepLength(GetAbsoluteSweep()); }
			}

			float AutoStepConfig.SecondToBestMajorStep
			{
				get { return GetMinimumStep(); }
			}
		}
	}

    #endregion
    #region RadialScaleCollection
	/// <summary>
	/// Collection of <see cref="RadialScale"/> objects which are parts of radial <see cref="RadialGauge"/>
	/// </summary>
    public sealed class RadialScaleCollection : ScaleCollection
    {
		/// <summary>
		/// Gets child <see cref="RadialScale"/> at specified index position.
		/// </summary>
		/// <param name="index">Index position of required child <see cref="RadialScale"/></param>
		/// <returns>Requested <see cref="RadialScale"/> object.</returns>
		[NotifyParentPropertyAttribute(true)]
        public RadialScale this[int index] { get { return (RadialScale)List[index]; } }



        /// <summary>
        /// The internal constructor means only code in this assembly creates the collection, always
        /// for a RadialGauge owner. Every member delegates to a base helper and only adds
        /// RadialScale typing.
        /// </summary>
        internal RadialScaleCollection(RadialGauge owner) : base(owner)
        {            
        }

		/// <summary>
		/// Removes <see cref="RadialScale"/> from collection.
		/// </summary>
		/// <param name="scale"><see cref="RadialScale"/> to be removed.</param>
        public void Remove(RadialScale scale)
        {
            RemoveItem(scale);
        }

		/// <summary>
		/// Gets index of provided <see cref="RadialScale"/>.
		/// </summary>
		/// <param name="scale"><see cref="RadialScale"/> of which index should be determined.</param>
		/// <returns>Index of provided <see cref="RadialScale"/>  which is part of this collection.</returns>
        public int IndexOf(RadialScale scale)
        {
            return IndexOfItem(scale);
        }

		/// <summary>
		/// Adds new <see cref="RadialScale"/> to this collection.
		/// </summary>
		/// <param name="scale"><see cref="RadialScale"/> to be added to this collection.</param>
		/// <returns>Index position of newly added <see cref="RadialScale"/>.</returns>
        public int Add(RadialScale scale)
        {
            return AddItem(scale);
        }

		/// <summary>
		/// Adds new <see cref="RadialScale"/> to this collection at specified position.
		/// </summary>
		/// <param name="index">Index position at which the scale should be inserted.</param>
		/// <param name="scale"><see cref="RadialScale"/> to be inserted.</param>
        public void Insert(int index, RadialScale scale)
        {
            InsertItem(index, scale);
        }

		/// <summary>
		/// Adds new <see cref="RadialScale"/>s to this collection.
		/// </summary>
		/// <param name="scales">Array of <see cref="RadialScale"/>s to be added.</param>
        public void AddRange(RadialScale[] scales)
        {
            // Goes to the base AddRange, not through this class's Add.
            base.AddRange(scales);
        }

		/// <summary>
		/// Checks whether provided <see cref="RadialScale"/> is part of this collection.
		/// </summary>
		/// <param name="scale"><see cref="RadialScale"/> to be checked.</param>
		/// <returns>True if provided object is part of this collection, otherwise false.</returns>
        public bool Contains(RadialScale scale)
        {
            return ContainsItem(scale) ;
        }
    }
    #endregion
}
