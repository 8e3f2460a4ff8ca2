/*
 * Exposes one bindable property of a gauge element as a PropertyDescriptor built from a delayed
 * reference. Its Name is the reference's path segments joined with '.', followed by the property
 * name. GetValue, SetValue, reset and editor calls are forwarded to the real property on the
 * resolved element, ignoring the component argument. The resolved BindingReference is created on
 * first use and cached in delegate_.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Internal;
using ChartFX.WinForms.Gauge.Primitives;

internal sealed class BoundPropertyDescriptor :
	PropertyDescriptor
{
	/// <summary>
	/// The base name is only the property name; the Name override below builds the full path. The
	/// attributes mark the descriptor as bindable but hidden from the property grid and from
	/// designer serialization.
	/// </summary>
	public BoundPropertyDescriptor(BaseDelayedReference reference, BaseGauge gauge) :
		base(reference.GetPropertyName(), new Attribute[] { 
			BindableAttribute.Yes, 
			BrowsableAttribute.No,
			DesignerSerializationVisibilityAttribute.Hidden,
			editorAttribute,
			typeConverterAttribute,
			new LocalizedDescriptionAttribute(string.Format("{0}.{1}", reference.GetPropertyType(), reference.GetPropertyName()))})
	{
		this.delayedReference = reference;
		this.gauge = gauge;
	}

	public override string ToString()
	{
		return string.Format("{0}: {1}", this.GetType().Name, 
			this.Name);
	}

	public override bool CanResetValue(object component)
	{
		return this.Property.CanResetValue(this.Component);
	}

	private ICollection PathCollection
	{
		get
		{
			// Gauge-level references on the outer gauge have an empty path, so their Name is just
			// the property name, such as "Value".
			if (this.delayedReference.GaugeIndex == -1 && this.delayedReference.GetReferenceType() == DelayedReferenceType.Gauge)
				return new string[0];

			ArrayList path = new ArrayList();

			// For example, non-main indicator 1 on scale 0 of inner gauge 2 gives the path
			// InnerGauge, 2, Indicator, 0, 1, so Name is "InnerGauge.2.Indicator.0.1.Value".
			if (this.delayedReference.GaugeIndex != -1)
			{
				path.Add("InnerGauge");
				path.Add(this.delayedReference.GaugeIndex);
			}
			// IsMain can resolve a direct reference, so a direct reference to the main scale or
			// indicator gets the same "MainScale" or "MainIndicator" name as a main reference.
			if (this.delayedReference.GetReferenceType() == DelayedReferenceType.Scale && this.IsMain)
				path.Add("MainScale");
			else if (this.delayedReference.GetReferenceType() == DelayedReferenceType.Indicator && this.IsMain)
				path.Add("MainIndicator");
			else if (this.delayedReference is DirectDelayedReference)
			{
				DirectDelayedReference directReference = (DirectDelayedReference)this.delayedReference;
				switch (directReference.ReferenceType)
				{
					case DelayedReferenceType.Gauge:
						break;
					// A direct scale reference is named by its index alone, e.g. "Scale.0.Name".
					case DelayedReferenceType.Scale:
						path.Add("Scale");
						path.Add(directReference.ScaleIndex);
						break;
					default:
						path.Add(this.delayedReference.GetReferenceType());
						if (directReference.ScaleIndex != -1)
							path.Add(directReference.ScaleIndex);
						path.Add(directReference.Index);
						break;
				}

			}

			return path;
		}
	}

	#region Properties

	public override string DisplayName
	{
		get
		{
			return this.Name;
		}
	}

	public override string Name
	{
		get
		{
			StringBuilder builder = new StringBuilder();
			foreach (object item in this.PathCollection)
			{
				builder.Append(string.Format("{0}", item));
				builder.Append(Separator);
			}
			builder.Append(this.delayedReference.GetPropertyName());

			return builder.ToString();
		}
	}

	#endregion

	#region Methods

	public override object GetEditor(Type editorBaseType)
	{
		return this.Property.GetEditor(editorBaseType);
	}

	public override object GetValue(object component)
	{
		return this.Property.GetValue(this.Component);
	}

	public override void ResetValue(object component)
	{
		this.Property.ResetValue(this.Component);
	}

	public override void SetValue(object component, object value)
	{
		this.Property.SetValue(this.Component, value);
	}

	public override bool ShouldSerializeValue(object component)
	{
		// This returns false until the reference has been resolved, and it never triggers
		// resolution itself.
		if (this.delegate_ != null)
			return this.Property.ShouldSerializeValue(this.Component);
		else
			return false;
	}

	#endregion

	#region Overloadings
	/// <summary>
	/// Reports BaseGauge as the component type whatever element the reference resolves to.
	/// </summary>
	public override System.Type ComponentType
	{
		get
		{
			return typeof(BaseGauge);
		}
	}

	public override TypeConverter Converter
	{
		get
		{
			return TypeDescriptor.GetConverter(this.GetReference().GetPropertyType());
		}
	}

	public override bool IsReadOnly
	{
		get
		{
			return false;
		}
	}

	public override System.Type PropertyType
	{
		get
		{
			return this.GetReference().GetPropertyType();
		}
	}

	#endregion

	#region Internals

	private readonly BaseDelayedReference delayedReference;
	private readonly BaseGauge gauge;
	private BindingReference delegate_;

	private const char Separator = '.';

	public BaseDelayedReference GetReference()
	{
		return this.delayedReference;
	}

	public BindingReference GetResolved()
	{
		// The first call may throw InvalidOperationException for an unresolvable reference. After
		// that the result is cached, so later changes to scales or indicators are not picked up
		// again.
		if (this.delegate_ == null)
			this.delegate_ = new BindingReference(this.delayedReference, this.gauge);
		return this.delegate_;
	}

	private IElement Component
	{
		get
		{
			return this.GetResolved().GetElement();
		}
	}

	private bool IsMain
	{
		get
		{
			if (this.delayedReference is MainDelayedReference)
				return true;

			// Resolution is only attempted when CanResolve succeeds, so computing Name never
			// throws for a stale reference.
			if (this.delegate_ != null || BindingReference.CanResolve(this.GetReference(), this.gauge))
			{
				IElement component = this.GetResolved().GetElement();
				if (component is IMainObject)
				{
					return ((IMainObject)component).Main;
				}
			}
			return false;
		}
	}

	private PropertyDescriptor Property
	{
		get
		{
			return this.GetResolved().GetProperty();
		}
	}
	#endregion

	#region Resources
	private static EditorAttribute editorAttribute;
	private static TypeConverterAttribute typeConverterAttribute;
	/// <summary>
	/// The editor is named by an assembly-qualified type string rather than a Type, so this
	/// assembly does not reference the designer assembly at compile time.
	/// </summary>
	static BoundPropertyDescriptor()
	{
		editorAttribute = new EditorAttribute("DravoTec.Designer.Gauge.DataBoundPropertyEditor,DravoTec.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce",
			typeof(UITypeEditor));

		typeConverterAttribute = new TypeConverterAttribute(typeof(DataBoundObjectConverter));
	} 
	#endregion
}
