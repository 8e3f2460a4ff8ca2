/*
 * Marker attribute for enum types that carries no data.
 */
using System;

[AttributeUsage(AttributeTargets.Enum)]
internal class EnumFlagAttribute : Attribute
{
  public EnumFlagAttribute()
  {
  }
}
