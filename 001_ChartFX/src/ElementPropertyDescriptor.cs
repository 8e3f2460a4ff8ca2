/*
 * Exposes one property of a gauge scale or indicator as a property of the gauge itself. Get, set,
 * reset, serialize and read-only queries go to the wrapped descriptor with the stored element and
 * ignore the component passed in. The name is prefixed with the element's position, so "Min" on
 * scale 0 becomes "Scale0_Min", shown as "Scale0.Min". The attributes make it bindable but hidden
 * from the property grid and from designer serialization.
 */
using System;
using System.ComponentModel;

internal class ElementPropertyDescriptor : PropertyDescriptor
{
  private readonly PropertyDescriptor m_Property;
  private readonly ChartFX.WinForms.Gauge.Primitives.IElement m_Element;

  public ElementPropertyDescriptor(PropertyDescriptor property, ChartFX.WinForms.Gauge.Primitives.IElement element)
    : base(property, new Attribute[] { BindableAttribute.Yes, BrowsableAttribute.No, DesignerSerializationVisibilityAttribute.Hidden })
  {
    m_Property = property;
    m_Element = element;
  }

  public override bool CanResetValue(object component)
  {
    return m_Property.CanResetValue(m_Element);
  }

  /// <summary>
  /// The element's related gauge must be a Gauge, or the cast throws.
  /// </summary>
  private int GetScaleIndex(ChartFX.WinForms.Gauge.Scale scale)
  {
    ChartFX.WinForms.Gauge.Gauge gauge = (ChartFX.WinForms.Gauge.Gauge) m_Element.RelatedGauge;
    return gauge.EnsureScaleCollection().IndexOfItem(scale);
  }

  private string GetPrefix()
  {
    if (m_Element is ChartFX.WinForms.Gauge.Scale)
      return string.Format("Scale{0}", GetScaleIndex((ChartFX.WinForms.Gauge.Scale) m_Element));
    else if (m_Element is ChartFX.WinForms.Gauge.Indicator)
    {
      ChartFX.WinForms.Gauge.Indicator indicator = (ChartFX.WinForms.Gauge.Indicator) m_Element;
      ChartFX.WinForms.Gauge.Scale scale = indicator.RelatedScale;
      // Both indexes are written with no separator, so indicator 2 of scale 1 gives "Indicator12".
      return string.Format("Indicator{0}{1}", GetScaleIndex(scale), scale.Indicators.IndexOf(indicator));
    }
    else
      throw new NotSupportedException();
  }

  public override string DisplayName
  {
    get { return string.Format("{0}.{1}", GetPrefix(), m_Property.DisplayName); }
  }

  public override string Name
  {
    get { return string.Format("{0}_{1}", GetPrefix(), m_Property.Name); }
  }

  public override object GetEditor(Type editorBaseType)
  {
    return m_Property.GetEditor(editorBaseType);
  }

  /// <summary>
  /// The component argument is ignored; the value always comes from the stored element.
  /// </summary>
  public override object GetValue(object component)
  {
    return m_Property.GetValue(m_Element);
  }

  public override void ResetValue(object component)
  {
    m_Property.ResetValue(m_Element);
  }

  public override void SetValue(object component, object value)
  {
    m_Property.SetValue(m_Element, value);
  }

  public override bool ShouldSerializeValue(object component)
  {
    return m_Property.ShouldSerializeValue(m_Element);
  }

  public override Type ComponentType
  {
    // The property is reported as belonging to BaseGauge, even though its value lives on the
    // element.
    get { return typeof(ChartFX.WinForms.Gauge.BaseGauge); }
  }

  public override TypeConverter Converter
  {
    get { return m_Property.Converter; }
  }

  public override bool IsReadOnly
  {
    get { return m_Property.IsReadOnly; }
  }

  public override Type PropertyType
  {
    get { return m_Property.PropertyType; }
  }
}
