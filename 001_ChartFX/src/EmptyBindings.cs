/*
 * Stateless IResourceStore shared through Instance that holds nothing: queries return an empty
 * array or EmptyBindingSource.Instance, and each add or remove throws NotSupportedException.
 */
using System;


internal class EmptyBindings : IResourceStore
{
    public static EmptyBindings Instance = new EmptyBindings();

    /// <summary>
    /// Private, so instances come only from the Instance field.
    /// </summary>
    private EmptyBindings()
    {
    }

    INamedValue[] IResourceStore.GetNamedValues()
    {
        return new INamedValue[0];
    }

    void IResourceStore.RemoveBinding(INamedValue value)
    {
        throw new NotSupportedException("RemoveBinding is not supported.");
    }

    void IResourceStore.AddBinding(BoundPropertyDescriptor descriptor, object source, string member)
    {
        throw new NotSupportedException("AddBinding is not supported.");
    }

    void IResourceStore.AddBinding(BoundPropertyDescriptor descriptor, string member)
    {
        throw new NotSupportedException("AddBinding is not supported.");
    }

    BindingDescriptor IResourceStore.GetPalettes()
    {
        return EmptyBindingSource.Instance;
    }
}
