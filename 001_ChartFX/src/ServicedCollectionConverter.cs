/*
 * Works like GaugeCollectionConverter, except that replacing an element goes through the gauge
 * core service, found from the list itself. The old element is removed and the new one is inserted
 * at the same index while main-object removal is allowed.
 */
using ChartFX.WinForms.Gauge.Internal;
using ChartFX.WinForms.Gauge.Primitives;

using System;
using System.ComponentModel.Design;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;

using ChartFX.WinForms.Gauge.Designer.Services;

internal class ServicedCollectionConverter : GaugeCollectionConverter {


	protected override CollectionItemDescriptor CreateItemDescriptor(IList list, int index, Attribute[] atts) {
		return new ServicedItemDescriptor(list, index, atts);
	}

	private class ServicedItemDescriptor : GaugeCollectionConverter.CollectionItemDescriptor {

		public ServicedItemDescriptor(IList list, int index, Attribute[] atts) : base(list, index, atts) {
		}

		/// <summary>
		/// The order matters: removal is allowed on the core service first, then the old item is
		/// removed and the new one inserted at the same index, and the permission is switched off
		/// afterwards.
		/// </summary>
		public override void SetValue(object component, object value) {
			GaugeServiceProxy host = new GaugeServiceProxy(this.GetItems());
			IGaugeCoreService core = (IGaugeCoreService)host.GetService(typeof(IGaugeCoreService));
			core.AllowMainObjectRemoval(true, this.GetItems());
			GetItems().RemoveAt(GetIndex());
			GetItems().Insert(GetIndex(), value);
			core.AllowMainObjectRemoval(false, this.GetItems());
		}
	}
}
