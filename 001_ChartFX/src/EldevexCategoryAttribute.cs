/*
 * Puts a property in the designer category named after the given enum value.
 */
using System;
using System.ComponentModel;

[AttributeUsage(AttributeTargets.Property)]
internal class EldevexCategoryAttribute : CategoryAttribute
{
  public EldevexCategoryAttribute(ChartFX.WinForms.Gauge.Designer.EldevexCategoryType category) : base(category.ToString())
  {
  }
}
