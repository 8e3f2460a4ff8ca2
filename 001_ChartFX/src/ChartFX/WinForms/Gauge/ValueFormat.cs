/*
 * Holds the settings that turn a double into display text: format type, custom format string,
 * decimal count and culture. Each setting can be inherited from the format of the element's
 * FormatLink. A bit in m_modifiedHierarchyProperties records a local assignment, and while that
 * bit is clear and a link exists, the getter returns the linked value. Culture also falls back to
 * the related gauge's culture when unset. FormatValue builds a .NET format specifier from the
 * resolved settings and trims trailing zeros in automatic decimals mode.
 */
using SysaVo.ChartFX.Base;
using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing.Design;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.Designer.Services;

namespace ChartFX.WinForms.Gauge
{
	///<summary>
	///Encapsulates definition of the number format (including the culture and number of decimals) that may be used to display a number.
	///</summary>
	[TypeConverter(typeof(ValueFormatConverter))]
	public sealed class ValueFormat : IPersistable, IGaugeServiceProviderContainer
	{
		/// <summary>
		/// Starts with no modified bits, so every setting follows a link as soon as the element
		/// provides one.
		/// </summary>
		internal ValueFormat(IHasFormat element) {
			this.m_element = element;
			//init defaults
			m_decimals = -1;
			m_formatCustom = C_DefaultFormatCustom;
			m_formatType = ChartFX.WinForms.Gauge.ValueFormatType.Numeric;
			m_modifiedHierarchyProperties=ValueFormat.PropertyTypes.None;
		}

		#region IGaugeServiceProviderContainer Members
		object IGaugeServiceProviderContainer.GetProvider() {
			// The provider comes from the element's related gauge, which must be set for this
			// call.
			return ((IGaugeServiceProviderContainer) m_element.RelatedGauge).GetProvider();
		}

		#endregion
		#region Format Linking Support

		/// <summary>
		/// Resolved through the owning element on every read, so a change of the element's link
		/// takes effect at the next read without notifying this object.
		/// </summary>
		ValueFormat FormatLink {
			get {
				if(null!=m_element.FormatLink) {
					return m_element.FormatLink.Format;
				}
				else {
					return null;
				}
			}
		}
		#endregion
		private static readonly string C_DefaultFormatCustom = string.Empty;
		const ValueFormatType C_DefaultFormatType = ValueFormatType.Numeric;
		const int C_DefaultDecimals = -1;
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(this.FormatType.ToString());
			sb.Append(", " );
			sb.Append(this.Culture.DisplayName );
			return sb.ToString();
		}
		private void PropertyChanged() {
			if(null != m_element.RelatedGauge) {
				m_element.RelatedGauge.RequestRedraw();
			}
		}

		#region IPersistable Members
		/// <summary>
		/// Serializes this object using the specified 
		/// <see cref="SysaVo.ChartFX.Base.IPersistBase"/>.
		/// </summary>
		/// <param name="bSaving">Specifies whether to serialize to or 
		/// deserialize from the <see cref="SysaVo.ChartFX.Base.IPersistBase"/> 
		/// instance.</param>
		/// <param name="pers">Specifies the <see cref="SysaVo.ChartFX.Base.IPersistBase"/> 
		/// instance to use in serialization.</param>
		void IPersistable.Serialize(bool bSaving, IPersistBase pers) {
			// The modified bits are exposed through FlagsHost, so the wrapper can read them and
			// set them back as an index.
			IPersistBase persistBase = PersistenceProxy.Wrap(new FlagsHost(this), bSaving, pers);
			m_modifiedHierarchyProperties = (ValueFormat.PropertyTypes) persistBase.Serialize("ModifiedProperties", m_modifiedHierarchyProperties, ValueFormat.PropertyTypes.None);
			GaugeUtilities.SerializeCulture(bSaving, persistBase, ref m_cultureInfo);
			persistBase.Serialize("Decimals", ref m_decimals, C_DefaultDecimals);
			persistBase.Serialize("FormatCustom", ref m_formatCustom, C_DefaultFormatCustom);
			m_formatType = (ValueFormatType) persistBase.Serialize("FormatType", m_formatType, C_DefaultFormatType);
		}
		#endregion

		readonly IHasFormat m_element;
		ValueFormat.PropertyTypes m_modifiedHierarchyProperties;
		#region formatting properties

		[Editor("ChartFX.Designer.Gauge.ValueFormatEditor, ChartFX.Designer.Gauge, Culture=neutral, PublicKeyToken=a1878e2052c08dce", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("ValueFormat.FormatCustom")]
		[NotifyParentProperty(true)]
		public string FormatCustom {
			get {
				return IsLinkedFormatCustom() ? FormatLink.FormatCustom : m_formatCustom;
			}
			set {
				if (null == value) {
					throw new ArgumentNullException();
				}
				m_modifiedHierarchyProperties |= ValueFormat.PropertyTypes.FormatCustom;
				m_formatCustom = value;
				PropertyChanged();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsLinkedFormatCustom() {
			// Linked only when a link exists and the FormatCustom bit is clear. The other IsLinked
			// methods apply the same rule with their own bits.
			return null != FormatLink && 0 == (m_modifiedHierarchyProperties & ValueFormat.PropertyTypes.FormatCustom);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFormatCustom() {
			// Only a locally owned value that differs from the empty default is serialized.
			return false == IsLinkedFormatCustom() && FormatCustom != C_DefaultFormatCustom;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFormatCustom() {
			FormatCustom = C_DefaultFormatCustom;
			// The bit is cleared after the assignment because the setter sets it. Reversing the
			// order would leave the setting marked local and cut it off from the link; the other
			// Reset methods rely on the same order.
			m_modifiedHierarchyProperties &= ~ValueFormat.PropertyTypes.FormatCustom;
		}

		string m_formatCustom = C_DefaultFormatCustom;
		
		[LocalizedDescription("ValueFormat.Format")]
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter(typeof(ValueFormatConverter2))]
		[NotifyParentProperty(true)]
		public ChartFX.WinForms.Gauge.ValueFormatType FormatType {
			get {
				return IsLinkedFormatType() ? FormatLink.FormatType : m_formatType;
			}
			set {
				EnumStrings.Validate(value);
				m_modifiedHierarchyProperties |= ValueFormat.PropertyTypes.FormatType;
				m_formatType = value;
				PropertyChanged();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsLinkedFormatType() {
			return null != FormatLink && 0 == (m_modifiedHierarchyProperties & ValueFormat.PropertyTypes.FormatType);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFormatType() {
			return false == IsLinkedFormatType() && FormatType != C_DefaultFormatType;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFormatType() {
			FormatType = C_DefaultFormatType;
			m_modifiedHierarchyProperties &= ~ValueFormat.PropertyTypes.FormatType;
		}

		ChartFX.WinForms.Gauge.ValueFormatType m_formatType = ChartFX.WinForms.Gauge.ValueFormatType.Numeric;
		[LocalizedDescription("ValueFormat.Decimals")]
		[TypeConverter(typeof(IntegerStateConverter))]
		[NotifyParentProperty(true)]
		[ValueMode(DisplayMode.Auto)]
		public int Decimals {
			get {
				// A negative value means automatic decimals, and -1 is the default.
				return IsLinkedDecimals() ? FormatLink.Decimals : m_decimals;
			}
			set {
				m_modifiedHierarchyProperties |= ValueFormat.PropertyTypes.Decimals;
				m_decimals = value;
				PropertyChanged();
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsLinkedDecimals() {
			return null != FormatLink && 0 == (m_modifiedHierarchyProperties & ValueFormat.PropertyTypes.Decimals);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsAutoDecimals() {
			// Automatic mode counts only for a local setting: a linked negative value is not
			// reported as auto.
			return false == IsLinkedDecimals() && Decimals < 0;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeDecimals() {
			// Serialized only when the value is local and non-negative, so the -1 default and
			// inherited values are left out.
			return false == IsLinkedDecimals() && false == IsAutoDecimals();
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDecimals() {
			Decimals = -1;
			m_modifiedHierarchyProperties &= ~ValueFormat.PropertyTypes.Decimals;
		}

		int m_decimals = C_DefaultDecimals;

		CultureInfo m_cultureInfo;

		[Browsable(false)]
		[TypeConverter(typeof(CultureStateConverter))]
		[NotifyParentProperty(true)]
		public CultureInfo Culture {
			get {
				// Resolution order is the link, then the local culture, then the related gauge's
				// culture. With none of these the getter returns null.
				if(IsLinkedCulture()) {
					return FormatLink.Culture;
				}
				else if(null==m_cultureInfo && null!= m_element.RelatedGauge) {
					return m_element.RelatedGauge.Culture;
				}
				else {
					return m_cultureInfo;
				}
			}
			set {
				GaugeUtilities.RequireSpecificCulture(value);
				m_modifiedHierarchyProperties |= ValueFormat.PropertyTypes.Culture;
				m_cultureInfo = value;
				PropertyChanged();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsLinkedCulture() {
			return null != FormatLink && 0 == (m_modifiedHierarchyProperties & ValueFormat.PropertyTypes.Culture);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeCulture() {
			return false == IsLinkedCulture() && null != m_cultureInfo;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCulture() {
			Culture = null;
			m_modifiedHierarchyProperties &= ~ValueFormat.PropertyTypes.Culture;
		}
		
		/// <summary>
		/// One bit per inheritable setting. A set bit means the setting was assigned locally and
		/// overrides the link.
		/// </summary>
		[Flags]
		enum PropertyTypes : int {
			None = 0,
			Culture = 0x01,
			FormatCustom = 0x02,
			Decimals = 0x04,
			FormatType = 0x08
		}
		#endregion

		/// <summary>
		/// Lets the persistence wrapper treat the modified bits as an integer index: GetIndex reads
		/// them, SetIndex writes them back, and the item type is the PropertyTypes enum.
		/// </summary>
		private sealed class FlagsHost : IPersistableItem
		{
			private readonly ValueFormat m_owner;
			public FlagsHost(ValueFormat owner) {
				m_owner = owner;
			}
			int IPersistableItem.GetIndex() {
				return (int) m_owner.m_modifiedHierarchyProperties;
			}
			void IPersistableItem.SetIndex(int index) {
				m_owner.m_modifiedHierarchyProperties = (ValueFormat.PropertyTypes) index;
			}
			IPersistable IPersistableItem.GetPersistable() {
				return m_owner;
			}
			Type IPersistableItem.GetItemType() {
				return m_owner.m_modifiedHierarchyProperties.GetType();
			}
		}

		#region value formatting

		///<summary>
		///Formats given value according to this format.
		///</summary>
		///<param name="value">value to format.</param>
		///<returns>formatted value string.</returns>
		public string FormatValue(double value) {
			//format using numeric specifier
			string result = string.Format(Culture, "{0:" + GetFormatSpecifier() + "}", value);
			//remove trailing zeros in auto decimals mode unless a custom format is used
			if(Decimals < 0 && ValueFormatType.Custom != FormatType) {
				// Trimming uses the culture's decimal separator, which may be longer than one
				// character, so positions are offset by its length.
				string separator = Culture.NumberFormat.NumberDecimalSeparator;
				//find separator position
				int pos = result.IndexOf(separator);
				if(-1 != pos) {
					// The fraction ends at the first non-digit after the separator, before an
					// exponent or a percent sign.
					int end = pos + separator.Length;
					while(end < result.Length && char.IsDigit(result[end])) end++;
					//count zeros
					int shorten = 0;
					// Counts zeros from the end of the fraction back to just after the separator.
					// E.g. with the invariant culture, 2.5 under f50 yields "2.5" followed by 49
					// zeros; shorten becomes 49 and the result is cut to "2.5".
					for(int i = end - 1; i >= pos + separator.Length; i--) {
						if('0' == result[i]) {
							shorten++;
						}
						else {
							break;
						}
					}
					//cut zeros and separator if necessary
					int length = end - shorten;
					// When every fractional digit was zero, the separator goes too, e.g. 3 formats
					// as "3.000…" and becomes "3" rather than "3.".
					if(length == pos + separator.Length) {
						length -= separator.Length;
					}
					return result.Substring(0, length) + result.Substring(end);
				}
			}
			return result;
		}
		private string GetFormatSpecifier() {
			// Automatic decimals become 50 digits so FormatValue can trim the unused zeros
			// afterwards. An explicit count is used as given.
			float decimals = Decimals < 0 ? 50 : Decimals;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			switch(FormatType) {
				case ValueFormatType.Scientific : 
					sb.Append("E");
					if(decimals>=0) sb.Append(decimals); break;
				case ValueFormatType.Currency : 
					sb.Append("c");
					if(decimals>=0) sb.Append(decimals); break;
				case ValueFormatType.Percentage :
					sb.Append("0");
					if(decimals>=0) {
						// Percentage builds a custom pattern: 0 decimals gives "0%" and 2 gives
						// "0.00%". The % sign multiplies the value by 100, so 0.125 shows as
						// 12.50%.
						if(decimals!=0) sb.Append(".");
						for(int i=0; i<decimals; i++) sb.Append("0");
					}
					sb.Append("%"); break;
				case ValueFormatType.Numeric :
					// Numeric uses fixed-point, e.g. Decimals 2 gives "f2". Scientific and
					// Currency follow the same letter-plus-count pattern with E and c.
					sb.Append("f");
					if(decimals>=0) sb.Append(decimals); break;
				case ValueFormatType.Custom :
					// The custom string is used verbatim as the specifier, and FormatValue skips
					// trimming for this type.
					sb.Append(this.FormatCustom);
					break;
				default :
					// Reached only for an enumeration value outside the cases above.
					throw new InvalidOperationException();
			}
			return sb.ToString();
		}
		#endregion
	}
}
