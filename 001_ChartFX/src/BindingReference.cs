/*
 * Turns a delayed reference (inner-gauge index, reference type, scale index, item index and
 * property name) into a concrete gauge element and that element's property descriptor, once, at
 * construction. Resolution first picks the inner gauge, then dispatches on whether the reference
 * is a main or a direct one. Matches decides whether two resolved references point at the same
 * bound value, and ConvertValue with SetValue2 push incoming data into the resolved property.
 */
using System;
using System.ComponentModel;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Internal;
using ChartFX.WinForms.Gauge.Primitives;

/// <summary>Represents a reference to a single property of a gauge element.</summary>
internal class BindingReference
{
	/// <summary>
	/// Resolve throws InvalidOperationException when no element is found, and the property is then
	/// looked up by name on the element's runtime type, so a constructed instance always has a
	/// non-null element and property.
	/// </summary>
	public BindingReference(BaseDelayedReference reference, BaseGauge gauge)
	{
		this.element = BindingReference.Resolve(reference, gauge);
		this.property = TypeDescriptor.GetProperties(this.element.GetType())[reference.GetPropertyName()];
		if (this.property == null)
			throw new InvalidOperationException(string.Format("Binding property \"{0}\" was not found.", reference.GetPropertyName()));
	}


	#region Properties
	/// <summary>The gauge element to which this property belongs.</summary>
	public IElement GetElement()
	{
		return this.element;
	}

	/// <summary>The property</summary>
	public PropertyDescriptor GetProperty()
	{
		return this.property;
	}
	#endregion

	//Check if the two references
	//Scale1.Value and Gauge1.Value
	//are the same

	/// <summary>True if the two references are the same.</summary>
	public bool Matches(BindingReference value)
	{
		if (value == null)
			return false;

		if (object.ReferenceEquals(value, this))
			return true;


		// The second branch treats any two value bindings on the same gauge as equal. For example,
		// the gauge's MainValue and the main indicator's MainValue match even though they sit on
		// different elements and properties.
		if (object.ReferenceEquals(this.GetElement(), value.GetElement()) && (this.GetProperty().Name == value.GetProperty().Name))
			return true;
		else if (object.ReferenceEquals(this.GetElement().RelatedGauge, value.GetElement().RelatedGauge) && this.IsValueBinding() && value.IsValueBinding())
			return true;

		return false;

	}

	/// <summary>True if it represents a main property of an IMainObject</summary>
	public bool IsValueBinding()
	{
		// A value binding is either the gauge's MainValue or Value, or the MainValue of an
		// indicator whose Main flag is set.
		if (this.GetElement() is BaseGauge && (this.GetProperty().Name == "MainValue" || this.GetProperty().Name == "Value"))
			return true;
		if (this.GetElement() is Indicator && (this.GetElement() as Indicator).Main && this.GetProperty().Name == "MainValue")
			return true;
		return false;
	}

	#region Static methods


	/// <summary>Checks the delegate validy.</summary>
	public static bool CanResolve(BaseDelayedReference reference, BaseGauge gauge)
	{
		// Passing false makes a failed resolution return null instead of throwing, so this only
		// reports whether the reference can be resolved.
		return !(BindingReference.TryResolve(reference, gauge, false) == null);
	}

	/// <summary>Resolves a delegate.</summary>
	public static IElement Resolve(BaseDelayedReference reference, BaseGauge gauge)
	{
		return BindingReference.TryResolve(reference, gauge, true);
	}

	private static IElement TryResolve(BaseDelayedReference reference, BaseGauge gauge, bool breakOnException)
	{
		IElement result = null;
		Exception e = null;
		
		try 
		{
			// A GaugeIndex of -1 means the outer gauge itself. An index past the end of
			// InnerGauges also silently falls back to the outer gauge.
			if (reference.GaugeIndex != -1 && reference.GaugeIndex < gauge.InnerGauges.Count)
				gauge = gauge.InnerGauges[reference.GaugeIndex].GetInnerGauge();

			if (reference is MainDelayedReference)
				result = BindingReference.Resolve(reference as  MainDelayedReference, gauge);
			else
				result = BindingReference.Resolve(reference as DirectDelayedReference, gauge);
		}
		catch (Exception ex) 
		{
			e = ex;
			result = null;
		}

		// Failures are only raised on request, and any exception caught during resolution is
		// attached as the inner exception.
		if (result == null && breakOnException)
			throw new InvalidOperationException(string.Format("Impossible to resolve the reference \"{0}\".", reference), e);

		return result;
	}

	private static IElement Resolve(MainDelayedReference reference, BaseGauge gauge)
	{
		IElement element = null;
		Gauge g = gauge as Gauge;
		if (g != null)
		{
			// For the Scale type, the first scale with Main set wins. When the gauge is not a
			// Gauge, or no main item exists, the result is null.
			switch (reference.ReferenceType)
			{
				case DelayedReferenceType.Scale:
					foreach (Scale scale in g.EnsureScaleCollection())
						if (scale.Main)
						{
							element = scale;
							break;
						}
					break;
				case DelayedReferenceType.Indicator:
					element = g.FindMainIndicator();
					break;
			}
		}
		return element;
	}

	private static IElement Resolve(DirectDelayedReference reference, BaseGauge gauge)
	{
		IElement element = null;
		Gauge g = gauge as Gauge;
		Scale scale = null;
		// The scale is only taken when ScaleIndex is within range. Otherwise every type except
		// Gauge resolves to null, while Gauge ignores the scale entirely.
		if (g != null && g.EnsureScaleCollection().Count > reference.ScaleIndex && reference.ScaleIndex >= 0)
			scale = g.GetScaleAt(reference.ScaleIndex);
		switch (reference.ReferenceType)
		{
			case DelayedReferenceType.Gauge:
				element = gauge;
				break;
			case DelayedReferenceType.Indicator:
				// Item indexes are bounds-checked. For example, Index 2 on a scale with two
				// indicators yields null, and so does any negative index.
				if (scale != null && scale.Indicators.Count > reference.Index && reference.Index >= 0)
					element = scale.Indicators[reference.Index];
				break;
			case DelayedReferenceType.Scale:
				if (scale != null)
					element = scale;
				break;
			case DelayedReferenceType.Section:
				if (scale != null && scale.Sections.Count > reference.Index && reference.Index >= 0)
					element = scale.Sections[reference.Index];
				break;
			case DelayedReferenceType.Strip:
				if (scale != null && scale.GetStripes().Count > reference.Index && reference.Index >= 0)
					element = scale.GetStripAt(reference.Index);
				break;
		}
		return element;
	}
	#endregion

	private readonly PropertyDescriptor property;
	private readonly IElement element;

	#region Methods

	public object ConvertValue(object value)
	{
		if (value == null)
			return null;
		object newValue = null;
		// Only an exact type match is passed through as-is. A value of a derived type still goes
		// through the converter.
		if (value.GetType() == this.GetProperty().PropertyType)
			newValue = value;

		if (this.GetProperty().Converter != null && newValue == null && this.GetProperty().Converter.CanConvertFrom(value.GetType()))
		{
			try
			{
				newValue = this.GetProperty().Converter.ConvertFrom(value);
			}
			catch (Exception)
			{ }
		}

		// This is the last resort: the value is formatted as text and parsed. For example, an int
		// 5 becomes "5" and is handed to ConvertFromString.
		if (this.GetProperty().Converter != null && newValue == null && this.GetProperty().Converter.CanConvertFrom(typeof(string)))
		{
			try
			{
				newValue = this.GetProperty().Converter.ConvertFromString(string.Format("{0}", value));
			}
			catch (Exception)
			{ }
		}

		return newValue;
	}

	public void SetValue2(object value)
	{
		try
		{
			object newValue = this.ConvertValue(value);
			// A non-null value that could not be converted leaves the property unchanged. A null
			// value is written as null.
			if (newValue == null && value != null)
				return;
			this.GetProperty().SetValue(this.element, newValue);
		}
		catch (Exception)
		{ }
	}

	#endregion
}
