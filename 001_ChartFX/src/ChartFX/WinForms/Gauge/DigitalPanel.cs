/*
 * Implements a gauge control that shows one value, either plain or calculated, as text on a
 * digital appearance drawn inside its border. Setting Value disposes any previous calculated
 * value, links a new one to this panel, raises ValueChanged and requests a redraw. FormatValue
 * turns a value into display text by applying ValueFormat with width padding under the gauge
 * culture, falling back to default formatting. It then upper-cases the text where needed and
 * filters it to the character set the appearance supports. The IIndicator members expose the
 * value, its numeric form and its formatting to the rest of the gauge library.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Designer;
using ChartFX.WinForms.Gauge.Designer.Services;
using ChartFX.WinForms.Gauge.Primitives;
using SysaVo.ChartFX.Base;

namespace ChartFX.WinForms.Gauge
{
	[TypeConverter(typeof(FontPropertyConverter))]
	[DefaultProperty("Value")]
	[DefaultEvent("ValueChanged")]
	[LicenseProvider(typeof(RegistryLicenseProvider))]
	[GaugeToolboxBitmap(typeof(DigitalPanel))]
	public class DigitalPanel : BaseGauge, IIndicator, IDigitalContainer
	{
		/// <summary>
		/// Default value: ShouldSerializeValue skips a double equal to it, and ResetValue restores
		/// it.
		/// </summary>
		const double c_defaultValue=100;
		const int defaultValuePadding=0;

		object vValue;
		int valuePadding;
		readonly DigitalAppearance m_appearance;
		string valueFormat;

		public DigitalPanel() {
			vValue = c_defaultValue;
			valuePadding = defaultValuePadding;
			m_appearance = new DigitalAppearance(this);
			// The appearance node is layered above and attached to the border's inside items, so
			// the digits are drawn within the border.
			m_appearance.RootNode.Pass = LayerOrder.Above;
			this.GetBorder().InsideItemsNode.Children.Add(m_appearance.RootNode);
		}

		protected override void PartialDispose() {
			// The held value is disposed with the control when it implements IDisposable, so a
			// value assigned here is owned by the panel.
			if (vValue is IDisposable) {
				((IDisposable) vValue).Dispose();
			}
			base.PartialDispose();
		}
		protected override void SerializeImpl(bool bSaving, IPersistBase pers) {
			base.SerializeImpl(bSaving, pers);
			ContentFlags type = (ContentFlags) pers.FileContents;
			pers.Serialize("Appearance", m_appearance, null, (ObjFlags) 0x100);
			// The value is only read or written when the file contents include values. Appearance,
			// format and padding are handled in every case.
			if((type & ContentFlags.Values) != 0) {
				if(bSaving == false) {
                    vValue = null;//delete inner linking
				}
				GaugeUtilities.SerializeValue("Value", bSaving, ref vValue, pers);
			}
			pers.Serialize("ValueFormat", ref valueFormat);
			pers.Serialize("ValuePadding", ref valuePadding, defaultValuePadding);
		}
		protected override Size DefaultSizeInPixels {
			get {
				return new Size(200, 50);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[EldevexCategory(EldevexCategoryType.Appearance)]
		public LinearBorder Border {
			get { return (LinearBorder) this.GetBorder(); }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[EldevexCategory(EldevexCategoryType.Behavior)]
		public DigitalAppearance Appearance {
			get {
				return m_appearance;
			}
		}

		[LocalizedDescription("DigitalPanel.ValueChanged")]
		public event EventHandler ValueChanged;
		event EventHandler IIndicator.UnderlyingValueChanged {
			add { ValueChanged += value; }
			remove { ValueChanged -= value; }
		}

		[Editor("ChartFX.Designer.Gauge.DataBoundValueEditor,ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("DigitalPanel.Value")]
		[TypeConverter(typeof(DataBoundObjectConverter))]
		[Bindable(true)]
		[NotifyParentProperty(true)]
		[EldevexCategory(EldevexCategoryType.Data)]
		[RefreshProperties(RefreshProperties.All)]
		public object Value {
			get {
				return vValue;
			}
			set {
				if(null == value) {
					throw new ArgumentNullException();
				}
				// At design time, a change of value type clears ValueFormat, so a format chosen
				// for the old type is not applied to the new one.
				if(IsDesignTime && value.GetType() != vValue.GetType()) {
					ValueFormat = string.Empty;
				}
				// The old calculated value is disposed before being replaced, so the panel
				// releases it at the moment it drops it.
				if(vValue is CalculatedValues.CalculatedValue && !object.ReferenceEquals(vValue, value)) {
					((CalculatedValues.CalculatedValue) vValue).Dispose();
				}
				vValue = value;
				// A new calculated value is pointed at this panel through
				// GaugeUtilities.AssignTargetValue.
				if (value is ChartFX.WinForms.Gauge.CalculatedValues.CalculatedValue) {
					GaugeUtilities.AssignTargetValue(this, (ChartFX.WinForms.Gauge.CalculatedValues.CalculatedValue) value);
				}
				if (null != ValueChanged) {
					ValueChanged(this, EventArgs.Empty);
				}
				RequestRedraw();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeValue() {
			// A bound value is always serialized. Otherwise only a double equal to 100 is skipped,
			// so an integer 100 is still written.
			if (BindingManager.HasBinding(this, "Value")) {
				return true;
			}
			if (this.Value is double && ((double) Value) == c_defaultValue) {
				return false;
			}
			return true;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetValue() {
			// The binding is removed before the default is assigned, and the assignment raises
			// ValueChanged like any other.
			BindingManager.ClearBinding(this, "Value");
			Value = c_defaultValue;
		}

		[Editor("ChartFX.Designer.Gauge.ValueFormatEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		[EldevexCategory(EldevexCategoryType.Behavior)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("DigitalPanel.ValueFormat")]
		public string ValueFormat {
			get {
				// A null field, e.g. after loading content without a format, reads as an empty
				// string.
				return null != valueFormat ? valueFormat : "";
			}
			set {
				if (null == value) {
					throw new ArgumentNullException();
				}
				valueFormat = value;
				RequestRedraw();
			}
		}
		[DefaultValue(defaultValuePadding)]
		[EldevexCategory(EldevexCategoryType.Behavior)]
		[LocalizedDescription("DigitalPanel.ValuePadding")]
		[NotifyParentProperty(true)]
		public int ValuePadding {
			get {
				return valuePadding;
			}
			set {
				valuePadding = value;
				RequestRedraw();
			}
		}

		object IIndicator.DisplayedValue {
			get { 
				return Value;
			}
		}
		string IIndicator.FormatValue(object value) {
			// Indicator formatting uses no padding.
			return FormatValue(value, 0);
		}
		double IIndicator.NumericalValue {
			get {
				object val = Value;
				// Doubles pass through and dates become OLE automation dates. Anything else is
				// parsed from its ToString text with invariant rules, e.g. the string "12.5" gives
				// 12.5. A failure is rethrown as FormatException with the original exception
				// inside.
				if(val is double) {
					return (double) val;
				}
				else if(val is DateTime) {
					return ((DateTime) val).ToOADate();
				}
				else {
					System.ComponentModel.DoubleConverter converter = new System.ComponentModel.DoubleConverter();
					try {
						return (double) converter.ConvertFromInvariantString(val.ToString());
					}
					catch(Exception e) {
						throw new FormatException(string.Format("Error when converting \"{0}\" to \"{1}\"", val, typeof(double)), e);
					}
				}
			}
			set {
				// The double is boxed into Value, so the setter's ValueChanged event and redraw
				// follow.
				Value = value;
			}
		}
		/// <summary>
		/// Formats given value according to current value format.
		/// </summary>
		/// <param name="value">value to format</param>
		/// <param name="padding">width of returned string</param>
		/// <returns>formatted value</returns>
		public string FormatValue(object value, int padding) {
			if(null == value) {
				throw new ArgumentNullException("value");
			}
			// Builds a composite format with alignment, e.g. padding 5 and ValueFormat "F1" give
			// "{0,5:F1}", so 3.14159 becomes "  3.1". A negative padding aligns left.
			string format = string.Format("{{0,{0}:{1}}}", padding, this.ValueFormat);
			string result;
			try {
				result = string.Format(Culture, format, value);
			}
			catch {
				format = string.Format("{{0,{0}}}", padding);
				result = string.Format(Culture, format, value);
			}
			// Text is upper-cased when the appearance supports upper-case letters but not
			// lower-case ones, so letters can still be shown.
			if(0 == ((CharacterSets.NonDigitLowerCaseCharacter)& SupportedCharacterSet) && 0 != ((CharacterSets.NonDigitUpperCaseCharacter) & SupportedCharacterSet)) {
				result = result.ToUpper();
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Characters the appearance cannot show are dropped rather than replaced, so the
			// result can be shorter than the padding width.
			foreach(char c in result) {
				if(SupportCharacter(c)) {
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CharacterSets SupportedCharacterSet { 
			get {
				return ((IDigitalContainer) Appearance).SupportedCharacterSet;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartFX.WinForms.Gauge.DigitalMappingType DigitalMapping {
			get {
				return Appearance.GetCharacterMetaData().Mapping;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DigitalMappingDefinitionLength {
			get {
				// The definition length comes from the shared resource library entry for the
				// current mapping.
				return ResourceLibrary.Current.GetDigitalMapping(DigitalMapping).DefinitionLength;
			}
		}
		public bool SupportCharacter(char c) {
			return ((IDigitalContainer) Appearance).SupportCharacter(c);
		}
	}
}
