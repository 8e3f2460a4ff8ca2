/*
 * Defines a marker attribute without data, applicable only to enum declarations.
 */
using System;

[AttributeUsage(AttributeTargets.Enum)]
internal class EnumTagAttribute : Attribute
{
  public EnumTagAttribute()
  {
  }
}
