/*
 * Describes one value range of a scale, which has its own bar, and the collection that holds such
 * ranges. A section learns its parent through IScaleElement.ParentScale and derives its gauge and
 * related scale from that parent. Its palette target comes from its position in the parent's
 * Sections. Its colour support is delegated to its bar. The collection types the inherited element
 * collection to Section.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;

namespace ChartFX.WinForms.Gauge
{
    #region Section

	/// <summary>
	/// A section of a scale.
	/// </summary>
	public sealed partial class Section : BaseSection, IScaleElement
    {
		private readonly SectionBar m_bar;
		private Scale m_parent;
        /// <summary>
        /// A default section spans 0 to 100 and is given Color.Empty as its colour.
        /// </summary>
        public Section()
            : this(0,100)
        {

        }
        public Section(double min, double max)
            : this( min, max, Color.Empty)
        {

        }

        public Section(double min, double max, Color color)
            : base(min, max, color)
        {
            m_bar = new SectionBar(this);
        }


        protected override void SerializeImpl(bool bSaving, IPersistBase pers)
        {
            base.SerializeImpl(bSaving, pers);
            // The bar is serialized as a child object under the "Bar" key.
            pers.Serialize("Bar", m_bar, null, (ObjFlags)256);
        }

        /// <summary>
        /// Null while the section has no parent scale.
        /// </summary>
        internal override BaseGauge RelatedGauge
        {
            get { return this.RelatedScale == null ? null : this.RelatedScale.RelatedGauge; }
        }

		/// <summary>
		/// Returns -1 for a detached section, otherwise the section's position in its parent's
		/// Sections.
		/// </summary>
		int GetIndex()
		{
			return this.RelatedScale == null ? -1 : this.RelatedScale.Sections.IndexOf(this);
		}

        internal override PaletteKind PaletteTarget
        {
            // The palette wrapper follows the section's index, so reordering sections changes
            // which wrapper each one gets.
            get { return PaletteSet.GetWrapper( GetIndex()); }
        }

        internal override Scale RelatedScale
        {
            get { return ((IScaleElement)this).ParentScale; }
        }

        /// <summary>
        /// Gets bar of section. Bar of scale is visual representation of section type.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [EldevexCategoryAttribute(EldevexCategoryType.Appearance)]
        public SectionBar Bar
        {
            get { return this.m_bar; }
        }
        #region Implementation
        /// <summary>
        /// Colour handling is delegated to the section's bar.
        /// </summary>
        internal override IColorable Support
        {
            get
            {
                return this.Bar;
            }
        }

        Scale IScaleElement.ParentScale
        {
            get { return m_parent; }
            // The field is set before invalidating, so the invalidation reaches the new parent's
            // gauge; nothing happens for a null parent.
            set
            {
                m_parent = value;
                InvalidateRelatedGauge();
            }
        }
        #endregion
    }
	#endregion

	#region SectionCollection
	/// <summary>
	/// Collection of <see cref="Section"/>s
	/// </summary>
	[Editor("ChartFX.Designer.Gauge.RangeCollectionEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(UITypeEditor))]
    public sealed class SectionCollection : ScaleElementCollection
    {
        internal SectionCollection(Scale scale)
            : base(scale)
        {
        }

		/// <summary>
		/// Gets child <see cref="Section"/> at specified index.
		/// </summary>
		/// <param name="index">Index position of required section.</param>
		/// <returns>Requested <see cref="Section"/>.</returns>
		[NotifyParentPropertyAttribute(true)]
        public Section this[int index] { get { return (Section)List[index]; } }

		/// <summary>
		/// Adds new <see cref="Section"/> to this collection.
		/// </summary>
		/// <param name="section"><see cref="Section"/> to be added to this collection.</param>
		/// <returns>Index position of newly added <see cref="Section"/>.</returns>
        public int Add(Section section)
        {
            // Add goes directly to List.Add, while Insert, Remove, IndexOf and Contains use the
            // base helpers.
            return List.Add(section);
        }

		/// <summary>
		/// Adds new <see cref="Section"/> to this collection at specified position.
		/// </summary>
		/// <param name="index">Index position at which new section should be inserted.</param>
		/// <param name="section"><see cref="Section"/> to be added to this collection.</param>
		public void Insert(int index, Section section)
		{
			InsertItem(index, section);
		}

		/// <summary>
		/// Adds new <see cref="Section"/>s to this collection.
		/// </summary>
		/// <param name="sections">Array of <see cref="Section"/>s to be added.</param>
		public void AddRange(Section[] sections)
		{
			// Sections are added one at a time, so sections added before a failure stay in the
			// collection. A null array throws NullReferenceException.
			foreach (Section section in sections)
				this.Add(section);
		}

		/// <summary>
		/// Removes <see cref="Section"/> from collection.
		/// </summary>
		/// <param name="section"><see cref="Section"/> to be removed.</param>
		public void Remove(Section section)
		{
			RemoveItem(section);
		}

		/// <summary>
		/// Gets index of provided <see cref="Section"/>.
		/// </summary>
		/// <param name="section"><see cref="Section"/> of which index should be determined.</param>
		/// <returns>Index of provided <see cref="Section"/>  which is part of this collection.</returns>
		public int IndexOf(Section section)
		{
			return IndexOfItem(section);
		}

		/// <summary>
		/// Checks whether provided <see cref="Section"/> is part of this collection.
		/// </summary>
		/// <param name="section"><see cref="Section"/> to be checked.</param>
		/// <returns>True if provided object is part of this collection, otherwise false.</returns>
		public bool Contains(Section section)
		{
			return ContainsItem(section);
		}
    }
    #endregion
}
