/*
 * Marker attribute for enum types, with no fields or arguments.
 */
using System;

[AttributeUsage(AttributeTargets.Enum)]
internal class EnumNoteAttribute : Attribute
{
  public EnumNoteAttribute()
  {
  }
}
