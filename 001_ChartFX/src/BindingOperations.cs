using System;
using System.Collections;
using System.ComponentModel;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Internal;
using ChartFX.WinForms.Gauge.Primitives;

/// <summary>
/// <para>Provides support for data binding.</para>
/// </summary>
internal class BindingOperations
{
	public BindingOperations(BaseGauge gauge)
	{
		this.gauge = gauge;
	}

	#region Properties

	private BindingDescriptor BindableItems
	{
		get
		{
			return this.BindingAdapter.GetPalettes();
		}
	}

	private IResourceStore BindingAdapter
	{
		get
		{
			return this.gauge.BindingAdapter;
		}
	} 

	#endregion

	#region Methods
	public bool HasBindings
	{
		get
		{
			return this.BindingAdapter.GetNamedValues().Length != 0;
		}
	}

	private INamedValue FindBinding(BoundPropertyDescriptor pd)
	{
		INamedValue result = null;
		if (pd != null)
			foreach (INamedValue b in this.BindingAdapter.GetNamedValues())
				if (b.GetName() == pd.Name)
				{
					result = b;
					break;
				}
		return result;
	}

	private BoundPropertyDescriptor FindBindablePropertyDescriptor(IElement element, string propertyName)
	{
		BindingReference deleg =
			new BindingReference(new DirectDelayedReference(propertyName, element), this.gauge);

		PropertyDescriptorCollection res = 
			this.GetDescriptors(DescriptorScope.Bindables);

		foreach(BoundPropertyDescriptor pd in res)
			if (pd.GetResolved().Matches(deleg))
				return pd;
		return null;

	}

	public void BindToMember(IElement component, string property, string target)
	{
		this.BindToPath(this.FindBindablePropertyDescriptor(component, property), target);
	}

	/// <summary>Adds a new bound databound property.</summary>
	/// <param name="pd">The databounod property</param>
	/// <param name="target">The data-bound property</param>
	public void BindToPath(BoundPropertyDescriptor pd, string target)
	{
		this.bind(pd, null, null, target);
	}

	public void BindToSource(IElement component, string property, object keyValue, string target)
	{ 
		this.BindToSource(this.FindBindablePropertyDescriptor(component, property), keyValue, target);
	}

	/// <summary>Updates the value of data bound property.</summary>
	/// <param name="pd">The databounod property</param>
	/// <param name="keyValue">The value the target property should have</param>
	/// <param name="target">The data source property</param>
	public void BindToSource(BoundPropertyDescriptor pd, object keyValue, string target)
	{
		this.bind(pd, keyValue, target, null);
	}
	private void bind(BoundPropertyDescriptor pd, object keyValue, string target, string memberName)
	{
		INamedValue currentBinding = this.FindBinding(pd);
		if (currentBinding != null)
			this.BindingAdapter.RemoveBinding(currentBinding);
		
		if (target != string.Empty && target != null && keyValue != null)
			this.BindingAdapter.AddBinding(pd, keyValue, target);
		else if (memberName != string.Empty && memberName != null)
			this.BindingAdapter.AddBinding(pd, memberName);
		
	}

	/// <summary>Unbinds a data-bound property.</summary>
	/// <param name="component">Component to which the databound property belong</param>
	/// <param name="property">The data-bound property to remove</param>
	public void ClearBinding(IElement component, string property)
	{
		this.ClearBinding(this.FindBindablePropertyDescriptor(component, property));
	}

	/// <summary>Unbinds a data-bound property.</summary>
	/// <param name="pd">The data-bound property to remove</param>
	public void ClearBinding(BoundPropertyDescriptor pd)
	{
		this.BindToSource(pd, null, null);
	}

	/// <summary>Returns the binding associated to a data-bound property</summary>
	/// <param name="component">Component to which the databound property belong</param>
	/// <param name="property">The data-bound property whose binding is to return</param>
	public ObjectKey GetBinding(IElement component, string property)
	{
		return this.GetBinding(this.FindBindablePropertyDescriptor(component, property));
	}

	/// <summary>Returns the binding associated to a data-bound property</summary>
	/// <param name="pd">The data-bound property whose binding is to return</param>
	public ObjectKey GetBinding(BoundPropertyDescriptor pd)
	{
		INamedValue res = this.FindBinding(pd);
		if (res != null)
			return res.GetDataType();
		return null;
	}

	/// <summary>Returns true if a component's property is bound.</summary>
	public bool HasBinding(IElement component, string property)
	{
		return this.HasBinding(this.FindBindablePropertyDescriptor(component, property));
	}
	/// <summary>Returns true if a component's property is bound.</summary>
	public bool HasBinding(BoundPropertyDescriptor pd)
	{
		INamedValue res = this.FindBinding(pd);
		return (res != null);
	}

	public PropertyDescriptorCollection GetDescriptors(DescriptorScope bindableQuery)
	{
		ArrayList properties = new ArrayList();
		properties.AddRange(this.BindableItems.GetAll());

		if (bindableQuery == DescriptorScope.Bindables)
		{
			foreach (PropertyDescriptor pd in ReflectionBindingSource.GetDescriptors(this.gauge.GetType()))
				properties.Add(new BoundPropertyDescriptor(new DirectDelayedReference(DelayedReferenceType.Gauge, pd.Name, -1, -1, -1), this.gauge));
		}
		PropertyDescriptorCollection results = new PropertyDescriptorCollection(((PropertyDescriptor[])(properties.ToArray(typeof(PropertyDescriptor)))));
		return AngleMath.RemoveDuplicateProperties(results);
	}

	public PropertyDescriptorCollection GetDescriptors(Attribute[] attributes)
	{
		ArrayList properties = new ArrayList();
		properties.AddRange(this.GetDescriptors(DescriptorScope.ItemsOnly));
		properties.AddRange(TypeDescriptor.GetProperties(this.gauge, attributes, true));
		PropertyDescriptorCollection results = new PropertyDescriptorCollection(((PropertyDescriptor[])(properties.ToArray(typeof(PropertyDescriptor)))));
		return results; 

	}

	#endregion

	private readonly BaseGauge gauge;
}
