/*
 * Interface-level attribute recording one PropertyKind, set at construction; each IsKind property
 * tests Kind against a single member.
 */
using System;

[AttributeUsage(AttributeTargets.Interface)]
internal class PropertyKindAttribute : System.Attribute
{
    private readonly PropertyKind kind;

    public PropertyKindAttribute(PropertyKind kind)
    {
        this.kind = kind;
    }

    public PropertyKind Kind
    {
        get { return kind; }
    }

    /// <summary>
    /// True only for Fundamental; IsKindC, IsKindD and IsKindB match Custom, User and Extended
    /// respectively.
    /// </summary>
    public bool IsKindA
    {
        get { return Kind == PropertyKind.Fundamental; }
    }

    public bool IsKindC
    {
        get { return Kind == PropertyKind.Custom; }
    }

    public bool IsKindD
    {
        get { return Kind == PropertyKind.User; }
    }

    public bool IsKindB
    {
        get { return Kind == PropertyKind.Extended; }
    }

}
