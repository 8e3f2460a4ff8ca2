/*
 * Delayed references name a gauge property by location (element kind, property name, and gauge,
 * scale and element indexes) instead of holding the element, so they can be stored, persisted and
 * compared even when the target does not exist yet. DelayedReferenceCollection keeps them in a
 * list. BaseDelayedReference owns the gauge index, DelayedReference adds kind and property name,
 * filled from arguments or from a live element through Initialize, which always ends in the
 * virtual DoInitialize, and DirectDelayedReference extends DoInitialize with scale and element
 * indexes and defines value equality. Each SerializeImpl calls its base first. GetPropertyType
 * infers the value type from the name: names containing Value or Tag give object, otherwise Text
 * gives string, anything else double. DelayedReferenceTypeConverter makes designers emit a
 * parameterless constructor call followed by property assignments.
 */
namespace ChartFX.WinForms.Gauge.Internal {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using SysaVo.ChartFX.Base;
    using System.Globalization;
    using ChartFX.WinForms.Gauge.Primitives;

    /// <summary>
    /// Represents a collection of references to a property not defined yet.
    /// </summary>
    /// <remarks>
    /// Storing in this collection, you may safely create a reference to a property of an object which may not exist yet.
    /// The value taken from the delayed property reference will be the same as the source, regardless of how the property 
    /// has been initialized.
    /// References take into account how the property value was assigned. Explicit or internal is really the same thing for these
    /// kinds of references.
    /// </remarks>
    public sealed class DelayedReferenceCollection: CollectionBase {
        /// <summary>
        /// Internal, so only library code creates the collection. Storage is CollectionBase's list:
        /// adding null throws ArgumentNullException, Remove of an absent item throws
        /// ArgumentException, IndexOf returns -1 when absent, and both IndexOf and Remove match by
        /// Equals, so a DirectDelayedReference equal in all five compared fields counts as the same
        /// entry.
        /// </summary>
        internal DelayedReferenceCollection() {}

        /// <summary>
        /// Appends a reference to the delayed references collection.
        /// </summary>
        /// <param name="reference">An instance of a class derived from <see cref="BaseDelayedReference"/>.</param>
        /// <returns>The index in the collection where the reference was stored.</returns>
        public int Add(BaseDelayedReference reference) { return List.Add(reference); }

        /// <summary>
        /// Gets a reference stored in the delayed references collection.
        /// </summary>
        public BaseDelayedReference this[int index] { get { return List[index] as BaseDelayedReference; } }

        /// <summary>
        /// Removes a instance of a <see cref="BaseDelayedReference"/>.
        /// </summary>
        public void Remove(BaseDelayedReference reference) { List.Remove(reference); }

        /// <summary>
        /// Gets the index of a <see cref="BaseDelayedReference"/> inside the collection.
        /// </summary>
        /// <param name="reference">The reference instance to exmaine.</param>
        /// <returns>An index.</returns>
        public int IndexOf(BaseDelayedReference reference) { return List.IndexOf(reference); }
    }

    /// <summary>
    /// Custom expandable type converter for references.
    /// </summary>
    /// <remarks>
    /// The type converter is introduced to avoid children items being serialized as
    /// constructors reference of the parent object.
    /// </remarks>
    public class DelayedReferenceTypeConverter : ExpandableObjectConverter {
        /// <summary>
        /// Enables an intercept during serialization to check if a class is to be serialized
        /// as an actual instance of the class or as a constructor with proper parameters.
        /// </summary>
        /// <returns><b>True</b> if the specified destination type is supported, otherwise <b>false</b>.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            // Returning true for InstanceDescriptor lets the designer's code serializer ask
            // ConvertTo for a construction recipe instead of writing the object as a constructor
            // argument of its parent.
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) return true;
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Causes child item to be serialized using an InstanceDescriptor
        /// that uses the parameterless constructor.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {
                // Uses the runtime type, so a DirectDelayedReference or MainDelayedReference is
                // rebuilt as itself; value must be non-null or GetType throws
                // NullReferenceException.
                Type t = value.GetType();

                Type[] paramsList = new Type[] { };
                // Looks up the public parameterless constructor, which both concrete reference
                // classes here provide; the empty arrays mean no arguments are passed.
                System.Reflection.ConstructorInfo ci = t.GetConstructor(paramsList);
                object[] paramsValues = new object[] { };

                // isComplete false tells the serializer the constructor alone does not recreate
                // the object, so it goes on to emit assignments for the remaining serializable
                // properties.
                System.ComponentModel.Design.Serialization.InstanceDescriptor id = new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, paramsValues, false);
                return id;
            }
            // Other targets, such as string, keep the ExpandableObjectConverter behaviour.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    } // class DelayedReferenceTypeConverter

    /// <summary>
    /// Base reference class.
    /// </summary>
    [TypeConverter(typeof(DelayedReferenceTypeConverter))]
    public abstract class BaseDelayedReference : IPersistable {
        /// <summary>
        /// Unset gauge index value.
        /// </summary>
        public const int NullIndex = -1;

        /// <summary>
        /// Default gauge index.
        /// </summary>
        protected int m_gaugeIndex;

        /// <summary>
        /// Gets the property name inside an element this reference points to.
        /// </summary>
        public abstract string GetPropertyName();

        /// <summary>
        /// Gets the <see cref="DelayedReferenceType">type</see> of target element this reference is to point to.
        /// </summary>
        public abstract DelayedReferenceType GetReferenceType();

        /// <summary>
        /// Gets the type of property this reference is to point to.
        /// </summary>
        public abstract Type GetPropertyType();

        /// <summary>
        /// Creates a new instance of an object derived from <see cref="BaseDelayedReference"/> class.
        /// </summary>
        /// <param name="gaugeIndex">The <see cref="GaugeIndex">gauge index</see>.</param>
        protected BaseDelayedReference(int gaugeIndex) { m_gaugeIndex = gaugeIndex; }

        /// <summary>
        /// Creates a new instance of an object derived from <see cref="BaseDelayedReference"/> class.
        /// </summary>
        protected BaseDelayedReference(): this(-1) {}

        /// <summary>
        /// Explicit interface entry point; subclasses extend persistence by overriding
        /// SerializeImpl and calling base first, not by reimplementing this.
        /// </summary>
        void IPersistable.Serialize(bool bSaving, IPersistBase pers) { this.SerializeImpl(bSaving, pers); }

        /// <summary>
        /// Serializes the content of the object to or from a serialization object.
        /// </summary>
        /// <param name="bSaving">If set to <b>true</b>, members will be serialized to the <c>pers</c> instance; otherwise it will be deserialized.</param>
        /// <param name="pers">A serialization helper object.</param>
        protected virtual void SerializeImpl(bool bSaving, IPersistBase pers) { pers.Serialize("GaugeIndex", ref m_gaugeIndex, -1); }

        /// <summary>
        /// Gets or sets the <see cref="DelayedReference">reference's</see> <see cref="GaugeIndex">gauge index</see>.
        /// </summary>
        /// <remarks>
        /// When the gauge index is less than zero and is different from -1 (<see cref="NullIndex"/>) an <see cref="ArgumentOutOfRangeException"/> exception will be thrown.
        /// A gauge index equals to -1 means that the containing gauge has an ancestor and the target gauge is inside such <see cref="Gauge.OuterGauge">outer gauge</see>.
        /// </remarks>
        [DefaultValue(-1)]
        public int GaugeIndex {
            get { return m_gaugeIndex; }
            set {
                // -1 (NullIndex) or any non-negative index is accepted; -2 throws
                // ArgumentOutOfRangeException and keeps the old value. The constructors and
                // SerializeImpl write the field directly and skip this check.
                if (value < 0 && value != -1)
                    throw new ArgumentOutOfRangeException();
                m_gaugeIndex = value;
            }
        }

        /// <summary>
        /// Overrides <see cref="object.ToString"/>.
        /// </summary>
        public override string ToString() { return string.Format("{0} ({1})", GetType().Name, GetPropertyName()); }
    } // class BaseDelayedReference

    /// <summary>
    /// A reference to a property inside a <see cref="BaseGauge"/>.
    /// </summary>
    public abstract class DelayedReference : BaseDelayedReference {
        /// <summary>
        /// Default reference type.
        /// </summary>
        protected const DelayedReferenceType c_defaultType = DelayedReferenceType.Gauge;
        /// <summary>
        /// Filled by the constructor, by DoInitialize from a live element, or by SerializeImpl on
        /// load; only the constructor path goes through the PropertyName setter's check.
        /// </summary>
        DelayedReferenceType type;
        string propertyName;

        /// <summary>
        /// Creates a new instance of the <see cref="DelayedReference"/> class.
        /// </summary>
        /// <param name="type">The <see cref="DelayedReferenceType">type</see> of entity.</param>
        /// <param name="propertyName">The <see cref="PropertyName">property name</see>.</param>
        /// <param name="gaugeIndex">The <see cref="BaseDelayedReference.GaugeIndex">gauge index</see>.</param>
        protected DelayedReference(DelayedReferenceType type, string propertyName, int gaugeIndex): base(gaugeIndex) {
            // Assigned through the setter, so a null, empty or whitespace-only name throws
            // ArgumentNullException during construction.
            PropertyName = propertyName;
            ReferenceType = type;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DelayedReference"/> class.
        /// </summary>
        protected DelayedReference(): this(DelayedReferenceType.Gauge, "Value", -1) {}

        /// <inheritdoc/>
        protected override void SerializeImpl(bool bSaving, IPersistBase pers) {
            base.SerializeImpl(bSaving, pers);
            // Runs after the base gauge index; the kind, defaulting to Gauge, and the property
            // name are then read or written under their own keys.
            type = (DelayedReferenceType)pers.Serialize("Type", type, DelayedReferenceType.Gauge);
            pers.Serialize("PropertyName", ref propertyName);
        }

        /// <summary>
        /// Initialize the properties of the reference from the specified element.
        /// </summary>
        /// <param name="descriptor">The property to reference.</param>
        /// <param name="element">The element containing the property.</param>
        protected void Initialize(PropertyDescriptor descriptor, IElement element) {
            // MainValue is a gauge-level alias: it is redirected to the Value property of the
            // gauge's MainIndicator, so the stored reference points at that indicator. The element
            // must then be a Gauge or the cast throws InvalidCastException, and a null descriptor
            // throws NullReferenceException here.
            if(descriptor.Name == "MainValue") {
                descriptor = TypeDescriptor.GetProperties(typeof(Indicator))["Value"];
                element = ((Gauge)element).MainIndicator;
            }
            // Every initialization path ends in the virtual DoInitialize, letting
            // DirectDelayedReference add its indexes after this class fills kind, name and gauge
            // index.
            DoInitialize(descriptor, element);
        }

        /// <summary>
        /// Initialize the properties of the reference from the specified element.
        /// </summary>
        /// <param name="descriptor">The property to reference.</param>
        /// <param name="element">The element containing the property.</param>
        protected virtual void DoInitialize(PropertyDescriptor descriptor, IElement element) {
            // Written to the field, not through PropertyName, so the descriptor's name is taken as
            // is.
            propertyName = descriptor.Name;
            // Checks run in this order and the first match wins; an element matching none leaves
            // type at its previous value, which is Gauge for references built with the
            // parameterless constructor.
            if(element is Scale) type = DelayedReferenceType.Scale;
            else if(element is Section) type = DelayedReferenceType.Section;
            else if(element is Strip) type = DelayedReferenceType.Strip;
            else if(element is Indicator) type = DelayedReferenceType.Indicator;
            else if(element is BaseGauge) type = DelayedReferenceType.Gauge;
            // A gauge with no OuterGauge gets -1 (NullIndex); an inner gauge gets the index of its
            // RelatedInnerGauge in the outer gauge's InnerGauges.
            if(element.RelatedGauge.OuterGauge == null) m_gaugeIndex = -1; // NullIndex
            else m_gaugeIndex = element.RelatedGauge.OuterGauge.InnerGauges.IndexOf(element.RelatedGauge.RelatedInnerGauge);
        }

        /// <summary>
        /// Overrides <see cref="BaseDelayedReference.GetReferenceType"/>.
        /// </summary>
        public override DelayedReferenceType GetReferenceType() { return ReferenceType; }

        /// <summary>
        /// Gets the <see cref="DelayedReferenceType">reference's type</see>.
        /// </summary>
        [DefaultValue(DelayedReferenceType.Gauge)]
        public DelayedReferenceType ReferenceType {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Overrides <see cref="BaseDelayedReference.GetPropertyName"/>.
        /// </summary>
        public override string GetPropertyName() { return PropertyName; }

        /// <summary>
        /// Gets the property name the reference has to resolve into.
        /// </summary>
        public string PropertyName {
            get { return propertyName; }
            set {
                // Trim makes whitespace-only names fail like null and empty ones; all three throw
                // ArgumentNullException.
                if(value == null || value.Trim() == string.Empty) throw new ArgumentNullException();
                propertyName = value;
            }
        }

        /// <summary>
        /// Overrides <see cref="BaseDelayedReference.GetPropertyType"/>.
        /// </summary>
        public override Type GetPropertyType() {
            // NB: tags and values may contain anything
            if(PropertyName.IndexOf("Value") >= 0
                || PropertyName.IndexOf("Tag") >= 0) return typeof(object);
            else if(PropertyName.IndexOf("Text") >= 0) return typeof(string);
            else return typeof(double);
        }
    } // class DelayedReference

    /// <summary>
    /// A reference to a property of the main element.
    /// </summary>
    public class MainDelayedReference : DelayedReference {
        /// <summary>
        /// Creates a new instance of the <see cref="MainDelayedReference"/> class.
        /// </summary>
        /// <param name="referenceType">The <see cref="DelayedReferenceType">type</see> of entity.</param>
        /// <param name="propertyName">The <see cref="PropertyName">property name</see>.</param>
        /// <param name="gaugeIndex">The <see cref="BaseDelayedReference.GaugeIndex">gauge index</see>.</param>
        public MainDelayedReference(DelayedReferenceType referenceType, string propertyName, int gaugeIndex): base(referenceType, propertyName, gaugeIndex) {}
        /// <summary>
        /// Initializes a new instance of the <see cref="MainDelayedReference"/> class.
        /// </summary>
        public MainDelayedReference() {}
    } // class MainDelayedReference

    /// <summary>
    /// Represents a delayed reference to a property on a specific element.
    /// </summary>
    public class DirectDelayedReference : DelayedReference {
        /// <summary>
        /// Both start at -1 (NullIndex) and stay there for references whose element has no scale or
        /// is not a section, strip or indicator.
        /// </summary>
        int scaleIndex = -1;
        int index = -1;

        /// <summary>
        /// Creates a new instance of the <see cref="DirectDelayedReference"/> reference.
        /// </summary>
        /// <param name="referenceType">The <see cref="DelayedReferenceType">type</see> of entity.</param>
        /// <param name="propertyName">The <see cref="PropertyName">property name</see>.</param>
        /// <param name="scaleIndex">The <see cref="ScaleIndex">scale index</see>.</param>
        /// <param name="index">The <see cref="Index">index</see> of the element.</param>
        /// <param name="gaugeIndex">The <see cref="BaseDelayedReference.GaugeIndex">gauge index</see>.</param>
        public DirectDelayedReference(DelayedReferenceType referenceType, string propertyName, int scaleIndex, int index, int gaugeIndex): base(referenceType, propertyName, gaugeIndex) {
            // Stored directly, so the ScaleIndex and Index range checks do not apply to these
            // arguments.
            this.scaleIndex = scaleIndex;
            this.index = index;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DirectDelayedReference"/> class.
        /// </summary>
        public DirectDelayedReference() {}

        /// <summary>
        /// Creates a new instance of the <see cref="DirectDelayedReference"/> class.
        /// </summary>
        /// <param name="propertyName">The <see cref="DelayedReference.PropertyName">property name</see> in the element.</param>
        /// <param name="element">The <see cref="IElement"/> holding the property.</param>
        /// <remarks>
        /// Depending on the specific type of element, the <see cref="DelayedReference.ReferenceType">reference type</see>, <see cref="ScaleIndex">scale index</see> and <see cref="Index"/> are initializd to the correct values.
        /// </remarks>
        public DirectDelayedReference(string propertyName, IElement element): this() {
            // Looks the name up with noCustomTypeDesc set to true, so custom type descriptors are
            // bypassed; an unknown name gives a null descriptor, which Initialize then fails on.
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(element, true)[propertyName];
            Initialize(descriptor, element);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DirectDelayedReference"/> class.
        /// </summary>
        /// <param name="property">A property from the element.</param>
        /// <param name="element">The element that exposes the property.</param>
        public DirectDelayedReference(PropertyDescriptor property, IElement element): this() { Initialize(property, element); }

        /// <inheritdoc/>
        protected override void SerializeImpl(bool bSaving, SysaVo.ChartFX.Base.IPersistBase pers) {
            // Base keys first, then the scale index under the key SaleIndex and the element index,
            // both defaulting to -1; the key strings must stay as written for saved data to load
            // back.
            base.SerializeImpl(bSaving, pers);
            pers.Serialize("SaleIndex", ref scaleIndex, -1);
            pers.Serialize("Index", ref index, -1);
        }

        /// <summary>
        /// Gets or sets the <see cref="DelayedReference"/> <see cref="ScaleIndex">scale index</see>.
        /// </summary>
        /// <remarks>
        /// When the scale index is less than zero and is not equal to -1 (<see cref="BaseDelayedReference.NullIndex"/>) an <see cref="ArgumentOutOfRangeException"/> exception will be thrown.
        /// A scale index equals to -1 means the <see cref="ReferenceType">referenced type</see> is a <see cref="Gauge"/>.
        /// </remarks>
        [DefaultValue(-1)]
        public int ScaleIndex {
            get { return scaleIndex; }
            set {
                // Same rule as GaugeIndex: -1 or non-negative, otherwise
                // ArgumentOutOfRangeException with the old value kept.
                if(value < 0 && value != -1)
                    throw new ArgumentOutOfRangeException();
                scaleIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DelayedReference"/> <see cref="Index">index</see>.
        /// </summary>
        /// <remarks>
        /// When the index is less than zero and is not equal to -1 (<see cref="BaseDelayedReference.NullIndex"/>) an <see cref="ArgumentOutOfRangeException"/> exception will be thrown.
        /// An index equals to -1 means the <see cref="ReferenceType">referenced type</see> is a <see cref="Gauge"/>.
        /// </remarks>
        [DefaultValue(-1)]
        public int Index {
            get { return index; }
            set {
                // Same -1-or-non-negative rule; for example Index = 4 is stored and Index = -3
                // throws.
                if(value < 0 && value != -1)
                    throw new ArgumentOutOfRangeException();
                index = value;
            }
        }

        /// <summary>
        /// Overrides <see cref="object.GetHashCode"/> to return a unique value for each object.
        /// </summary>
        public override int GetHashCode() { return ((int)ReferenceType * 1000) + ((GaugeIndex - -1) * 100) + ((ScaleIndex - -1) * 10) + ((Index - -1)); }

        /// <summary>
        /// Resolves the scale that owns the element, or the element itself when it is a Scale, and
        /// returns its position in the owning gauge's scale collection; elements with neither give
        /// -1. The scale's RelatedGauge must be a Gauge for the cast to succeed.
        /// </summary>
        private static int GetScaleIndex(IElement item) {
            Scale scale = null;
            // IScaleElement is tested before Scale, so an object matching both takes its
            // ParentScale.
            if(item is IScaleElement) {
                IScaleElement scaleElement = (IScaleElement)item;
                scale = scaleElement.ParentScale;
            }else if(item is Scale) scale = ((Scale)item);
            if(scale != null)
                return ((Gauge)scale.RelatedGauge).EnsureScaleCollection().IndexOfItem(scale);
            else return -1;
        }

        /// <summary>
        /// Overrides <see cref="DelayedReference.DoInitialize"/>.
        /// </summary>
        protected override void DoInitialize(PropertyDescriptor descriptor, IElement element) {
            // Base runs first to set kind, property name and gauge index; the scale and element
            // indexes are layered on top.
            base.DoInitialize(descriptor, element);
            scaleIndex = GetScaleIndex(element);
            // Each kind is located in its own scale's list: Sections, GetStripes or Indicators.
            // Other elements, such as a Scale or a gauge, keep index at the -1 set by the field
            // initializer.
            if(element is Section) {
                Section section = ((Section)element);
                index = section.RelatedScale.Sections.IndexOf(section);
            }else if(element is Strip) {
                Strip strip = ((Strip)element);
                index = strip.RelatedScale.GetStripes().IndexOfItem(strip);
            }else if(element is Indicator) {
                Indicator indicator = ((Indicator)element);
                index = indicator.RelatedScale.Indicators.IndexOf(indicator);
            }
        }

        /// <summary>
        /// Overrides <see cref="object.Equals(object)"/>.
        /// </summary>
        public override bool Equals(object obj) { return this == obj as DirectDelayedReference; }

        /// <summary>
        /// Overrides the == operator.
        /// </summary>
        public static bool operator ==(DirectDelayedReference lhs, DirectDelayedReference rhs) {
            // Casts to object so these null tests do not recurse into this operator; two nulls are
            // equal, exactly one null is not.
            if((object)lhs == null && (object)rhs == null) return true;
            else if((object)lhs == null || (object)rhs == null) return false;
            // Equality covers all five identifying fields, and GetHashCode combines the four
            // numeric ones, so equal references always hash alike: a ReferenceType converting to 2
            // with gauge -1, scale 0 and index 3 gives 2000 + 0 + 10 + 4 = 2014. PropertyName uses
            // ordinal string equality.
            return lhs.ReferenceType == rhs.ReferenceType
                && lhs.ScaleIndex == rhs.ScaleIndex
                && lhs.Index == rhs.Index
                && lhs.GaugeIndex == rhs.GaugeIndex
                && lhs.PropertyName == rhs.PropertyName;
        }

        /// <summary>
        /// Overrides the != operator.
        /// </summary>
        public static bool operator !=(DirectDelayedReference lhs, DirectDelayedReference rhs) { return !(lhs == rhs); }
    }
} // namespace
