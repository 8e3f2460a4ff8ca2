/*
 * Four attributes that each store a constructor value and return it through a getter: a
 * non-negative index, a bool flag, a list of category names taken from a comma-separated string,
 * and a text.
 */
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
internal class IndexAttribute : Attribute
{
	public IndexAttribute(int index)
	{
		// Zero is allowed; only negative values throw.
		if (index < 0)
			throw new ArgumentException("The index should not be negative.");
		this.index = index;
	}

	public int GetIndex()
	{
		return this.index;
	}

	private readonly int index;
}

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
internal class BoolValueAttribute : Attribute
{
	public BoolValueAttribute(bool value)
	{
		this.value = value;
	}

	public bool GetValue()
	{
		return this.value;
	}

	private readonly bool value;
}

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
internal class CategoryListAttribute : Attribute
{
	public CategoryListAttribute(string categories)
	{
		// For example, "A, B" yields ["A", "B"], while "A,,B" or "A, " throws because one entry is
		// blank, and an all-blank string throws before splitting.
		if (categories == null)
			throw new ArgumentNullException("categories");
		if (categories.Trim() == string.Empty)
			throw new ArgumentException("Empty string.", "categories");

		System.Collections.ArrayList list = new System.Collections.ArrayList();
		foreach (string cat in categories.Split(','))
		{
			if (cat.Trim() == string.Empty)
				throw new ArgumentException("One of the included categories is empty.");
			list.Add(cat.Trim());
		}
		this.categories = ((string[])(list.ToArray(typeof(string))));
	}

	public string[] GetCategories()
	{
		return this.categories;
	}

	private readonly string[] categories;
}

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
internal class TextAttribute : Attribute
{
	public TextAttribute(string text)
	{
		this.text = text;
	}

	public string GetText()
	{
		return this.text;
	}

	private readonly string text;
}
