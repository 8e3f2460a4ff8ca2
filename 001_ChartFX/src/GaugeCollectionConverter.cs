/*
 * Shows a list property in a property grid as the text "(Collection)" and expands it into one
 * child entry per element, labelled "[index]". Each child descriptor reads and writes the element
 * at its index directly in the list. Once the grid listens for changes, the descriptor subscribes
 * to every property of that element. An edit inside an element is then raised as a change on the
 * list entry and, if the list is itself an IElement with a related gauge, asks that gauge (or its
 * outer gauge) to redraw. Subclasses supply a different child descriptor through
 * CreateItemDescriptor.
 */
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Internal;
using ChartFX.WinForms.Gauge.Primitives;

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;

using ChartFX.WinForms.Gauge.Designer.Services;

internal class GaugeCollectionConverter : TypeConverter {

	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
		if (destinationType == typeof(string)) return true;

		return base.CanConvertTo (context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
		if (destinationType == typeof(string)) {
			IList list = (IList)value;
			// The text is the same whatever the list holds, including an empty list.
			return string.Format("(Collection)");
		}		

		return base.ConvertTo (context, culture, value, destinationType);
	}

	public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
		// Without a context there is no property to read, so the entry is not expandable.
		if (context == null) return false;
		// Only a list that is read successfully and has zero items turns expansion off; if reading
		// or the cast fails, expansion is still reported as supported.
		try {
			IList list = (IList)context.PropertyDescriptor.GetValue(context.Instance);
			return list.Count != 0;
		}
		catch(Exception) {
		}			
		return true;
	}

	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes) {
		IList list = (IList)value;
		ArrayList props = new ArrayList();

		// One descriptor per index, in list order. The attributes are passed to each descriptor,
		// which also uses them to filter element properties when subscribing.
		for (int i = 0; i < list.Count; i++) props.Add(CreateItemDescriptor(list, i, attributes));

		return new PropertyDescriptorCollection((PropertyDescriptor[])props.ToArray(typeof(PropertyDescriptor)));
	}

	/// <summary>
	/// Hook for subclasses; ServicedCollectionConverter returns its own descriptor here.
	/// </summary>
	protected virtual CollectionItemDescriptor CreateItemDescriptor(IList list, int index, Attribute[] atts) {
		return new CollectionItemDescriptor(list, index, atts);
	}

	/// <summary>
	/// Bound to a list and an index, not to an element, so after the list changes it reads whatever
	/// now sits at that index.
	/// </summary>
	protected class CollectionItemDescriptor : PropertyDescriptor {

		readonly int _index;
		private readonly IList _list;
		bool _changeSubscribed;
		private readonly Attribute[] _atts;
		/// <summary>
		/// Remembers which element the handlers were attached to, so unsubscribing detaches from
		/// that object even if the slot now holds another.
		/// </summary>
		object _subscribedObject;
	
		/// <summary>
		/// The base name comes from the element's ToString at construction, while DisplayName below
		/// shows "[i]" instead.
		/// </summary>
		public CollectionItemDescriptor(IList list, int index, Attribute[] atts) : base(list[index].ToString(), atts) {
			_index = index;
			_list = list;
			_atts = atts;
		}

		/// <summary>
		/// A new EventHandler over the same target and method compares equal to the one added
		/// earlier, so RemoveValueChanged finds it.
		/// </summary>
		void SubscribeChanges(bool subscribe) {
			object obj = subscribe ? GetObject() : _subscribedObject;
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(obj, _atts);
			foreach (PropertyDescriptor prop in props) {
				if (subscribe) prop.AddValueChanged(obj, new EventHandler(Changed));
				else prop.RemoveValueChanged(obj, new EventHandler(Changed));
			}
			_subscribedObject = subscribe ? obj : null;
			_changeSubscribed = subscribe;
		}

		public override void AddValueChanged(object component, EventHandler handler) {
			base.AddValueChanged(component, handler);
			// Only the first listener triggers the element subscription; later ones just join the
			// base handler list.
			if (!_changeSubscribed) SubscribeChanges(true);
		}

		public override void RemoveValueChanged(object component, EventHandler handler) {
			base.RemoveValueChanged(component, handler);
			// Detaches from the element only once no handler for this component remains.
			if (_changeSubscribed && GetValueChangedHandler(component) == null) SubscribeChanges(false);
		}

		protected int GetIndex() { return _index; }
		protected IList GetItems() { return _list; }
		object GetObject() { return GetItems()[GetIndex()]; }

		public override object GetValue(object component) { return GetObject(); }

		void Changed(object sender, EventArgs e) {
			// Forwards an edit inside the element as a change of this list entry, with the list as
			// the component.
			OnValueChanged(GetItems(), EventArgs.Empty);
			IElement elem = GetItems() as IElement;
			if (elem != null && elem.RelatedGauge != null) {
				BaseGauge GaugeForRepaint;
				// The outer gauge is preferred when present, so the whole enclosing gauge is
				// redrawn.
				if (elem.RelatedGauge.OuterGauge != null) {
					GaugeForRepaint = elem.RelatedGauge.OuterGauge;
				} else {
					GaugeForRepaint = elem.RelatedGauge;
				}
				GaugeForRepaint.RequestRedraw();
			}
			_changeSubscribed = true;
		}
							
		public override bool IsReadOnly { 
			get { 
				return false;
			} 
		}
		
		/// <summary>
		/// For example, index 3 shows as "[3]".
		/// </summary>
		public override string DisplayName { get { return string.Format("[{0}]", GetIndex()); } }
		/// <summary>
		/// Uses the runtime type of the current element, so the Converter below follows the actual
		/// element type rather than the list's item type.
		/// </summary>
		public override Type PropertyType { get { return GetItems()[GetIndex()].GetType(); } } 
		public override void SetValue(object component, object value) { GetItems()[GetIndex()] = value; }
		/// <summary>
		/// Always false, so designer serialization never writes the item through this descriptor.
		/// </summary>
		public override bool ShouldSerializeValue(object component) { return false; }
		public override Type ComponentType { get { return GetItems().GetType(); } }
		public override bool CanResetValue(object component) { return true; }
		public override void ResetValue(object component) { }
		public override TypeConverter Converter { get { return TypeDescriptor.GetConverter(PropertyType); } }
		protected override void FillAttributes(IList attributeList) {
			base.FillAttributes(attributeList);
			// Makes the grid treat a change to an item as a change to the parent collection
			// property.
			attributeList.Add(new NotifyParentPropertyAttribute(true));
		}
	}
}
