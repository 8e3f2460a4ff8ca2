/*
 * Class attribute that holds one label string passed to its constructor.
 */
using System;

[AttributeUsage(AttributeTargets.Class)]
internal class TypeLabelAttribute : Attribute
{
  private readonly string label;

  public TypeLabelAttribute(string enumValue) => this.label = enumValue;

  public string Label => this.label;
}
