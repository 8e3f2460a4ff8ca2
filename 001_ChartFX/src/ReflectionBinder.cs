/*
 * Base for binders that hold an object and a type from the same assembly and look up that type's
 * properties by name.
 */
using System.Reflection;
using System;

internal class ReflectionBinder
{
  private readonly object target;
  private readonly Type targetType;

  protected ReflectionBinder(object target, Type targetType)
  {
    if (target == null)
      throw new ArgumentNullException(nameof (target));
    if ((object) targetType == null)
      throw new ArgumentNullException(nameof (targetType));
    // Rejects a type from a different assembly than the target's runtime type.
    if ((object) targetType.Assembly != (object) target.GetType().Assembly)
      throw new ArgumentException("The type and the target are in two different assemblies.");
    this.targetType = targetType;
    this.target = target;
  }

  public object Target()
  {
    return this.target;
  }

  public Type TargetType()
  {
    return this.targetType;
  }

  protected PropertyInfo GetPropertyInfo(string propertyName)
  {
    PropertyInfo property = this.TargetType().GetProperty(propertyName);
    // A name with no matching public property throws a plain Exception instead of returning null.
    return property != null ? property : throw new Exception("Binding not found.");
  }
}
