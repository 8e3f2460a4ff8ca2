/*
 * Answers designer questions about a style type by reflection: its description, its category
 * names, its built-in style names and the category of each style. Categories come from a
 * CategoryListAttribute on the type, and each style property picks its category through an
 * IndexAttribute that indexes into that list. GetStylesInCategory reads every style property's
 * value and filters it through GetStyleCategory.
 */
using ChartFX.WinForms.Gauge.Designer.Services;
using ChartFX.WinForms.Gauge.Primitives;
using System;
using System.Collections;
using System.Reflection;

internal class StyleCategoryService : IStyleCategoryService
{
    private Type styleType;

    public StyleCategoryService(Type type)
    {
        this.styleType = type;
    }

    string IStyleCategoryService.Description
    {
        get
        {
            // Inherited attributes count here, unlike the category and index lookups, which only
            // look at attributes declared directly.
            object[] customAttributes = this.styleType.GetCustomAttributes(typeof(TextAttribute), true);
            if (customAttributes.Length > 0)
            {
                TextAttribute attribute = (TextAttribute) customAttributes[0];
                return attribute.GetText();
            }
            return string.Empty;
        }
    }

    public bool HasBuiltInStyle(string name)
    {
        foreach (IStyle style in StyleUtils.GetBuiltInStyles(this.styleType))
        {
            if (style.Name == name)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsStyleBrowsable(string name)
    {
        bool isBrowsable = false;
        // Returns the value of the BoolValueAttribute on the style property with this name, and
        // false when no such property or attribute exists.
        foreach (PropertyInfo info in StyleUtils.GetStyleProperties(this.styleType))
        {
            if (info.Name == name)
            {
                object[] customAttributes = info.GetCustomAttributes(typeof(BoolValueAttribute), false);
                if (customAttributes.Length > 0)
                {
                    BoolValueAttribute attribute = (BoolValueAttribute) customAttributes[0];
                    isBrowsable = attribute.GetValue();
                    break;
                }
            }
        }
        return isBrowsable;
    }

    string[] IStyleCategoryService.Categories
    {
        get
        {
            object[] customAttributes = this.styleType.GetCustomAttributes(typeof(CategoryListAttribute), false);
            if (customAttributes.Length == 0)
            {
                return new string[0];
            }
            CategoryListAttribute attribute = (CategoryListAttribute) customAttributes[0];
            return attribute.GetCategories();
        }
    }

    public object[] GetStylesInCategory(string category)
    {
        ArrayList list = new ArrayList();
        foreach (PropertyInfo info in StyleUtils.GetStyleProperties(this.styleType))
        {
            // Style properties are read as static, with no instance or index arguments. A null
            // category returns every style.
            IStyle item = (IStyle) info.GetValue(null, new object[0]);
            if ((category == null) || (GetStyleCategory(item) == category))
            {
                list.Add(item);
            }
        }
        return list.ToArray();
    }

    public string GetStyleCategory(object style)
    {
        if (!(style is IStyle))
        {
            throw new ArgumentException("The parameter is not a style.", "style");
        }
        string[] strArray = ((IStyleCategoryService) this).Categories;
        string str = null;
        if (strArray.Length > 0)
        {
            // Declared outside the loop, so a property without its own IndexAttribute keeps the
            // one seen on an earlier property.
            IndexAttribute attribute = null;
            foreach (PropertyInfo info in StyleUtils.GetStyleProperties(this.styleType))
            {
                object[] customAttributes = info.GetCustomAttributes(typeof(IndexAttribute), false);
                if (customAttributes.Length > 0)
                {
                    attribute = (IndexAttribute) customAttributes[0];
                }
                if (((IStyle) style).Name == info.Name)
                {
                    // An index past the end of the category list, no matching property, or a type
                    // with no categories all give null.
                    if ((attribute != null) && (attribute.GetIndex() < strArray.Length))
                    {
                        str = strArray[attribute.GetIndex()];
                    }
                    break;
                }
            }
        }
        return str;
    }
}
