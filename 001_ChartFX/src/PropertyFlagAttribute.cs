/*
 * Interface-level attribute carrying one boolean, fixed at construction and read through Enabled.
 */
using System;

[AttributeUsage(AttributeTargets.Interface)]
internal class PropertyFlagAttribute : System.Attribute
{
    private readonly bool enabled;

    public PropertyFlagAttribute(bool enabled)
    {
        this.enabled = enabled;
    }

    public bool Enabled
    {
        get { return enabled; }
    }

}
