/// <summary>
/// A binding source that never yields descriptors, shared through the static Instance. GetAll
/// returns a new empty array on each call.
/// </summary>
internal class EmptyBindingSource : BindingDescriptor
{
	private EmptyBindingSource()
	{
	}
	BoundPropertyDescriptor[] BindingDescriptor.GetAll()
	{
		return new BoundPropertyDescriptor[0];
	}


	public static EmptyBindingSource Instance = new EmptyBindingSource();
}
