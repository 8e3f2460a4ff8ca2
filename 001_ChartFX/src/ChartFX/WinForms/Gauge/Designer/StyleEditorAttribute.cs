/*
 * Holds layout settings for the designer's style picker: the grid's column count, the displayed
 * rows, the height-to-width ratio of the previews, and optional rendering options with the name of
 * the service that supplies them. Everything is checked and fixed at construction and then only
 * read.
 */
using System;
using System.Collections;
using ChartFX.WinForms.Gauge.Designer.Services;

namespace ChartFX.WinForms.Gauge.Designer
{
	[AttributeUsage(AttributeTargets.Property)]
	internal class StyleEditorAttribute : Attribute, IStyleEditorAttribute
	{
		private readonly int m_columns;
		private readonly float m_ratio;
		private readonly string m_renderingOptionServiceName;
		private readonly string[] m_renderingOptions;
		private readonly int m_displayedRows;

		public StyleEditorAttribute(int columns, int rows, float ratio):this(columns, rows, ratio, null, null)
		{}

		public StyleEditorAttribute(int columns, int rows, float ratio, string renderingOptions, string renderingOptionServiceName)
		{
			// Columns and ratio must be positive; rows is stored without a check.
			if (columns <= 0) throw new ArgumentException("The number of columns should be greater than zero.");
			if (ratio <= 0) throw new ArgumentException("The ratio should be greater than zero.");
			m_columns = columns;
			m_displayedRows = rows;
			m_ratio = ratio;
			m_renderingOptionServiceName = renderingOptionServiceName;
			// A comma-separated list is split and each entry trimmed, so "a, b" gives two entries;
			// null gives an empty array, so RenderingOptions is never null.
			if(renderingOptions!=null)
			{
				ArrayList list = new ArrayList();
				foreach (string element in renderingOptions.Split(','))list.Add(element.Trim());
				m_renderingOptions = (string[]) list.ToArray(typeof (string));
			}
			else
			{
				m_renderingOptions = new string[0];
			}
		}

		#region Accessors

		public int Columns
		{
			get { return m_columns; }
		}

		public int DisplayedRows
		{
			get { return m_displayedRows; }
		}

		public float SvgRatioBetweenHeightAndWidth
		{
			get { return m_ratio; }
		}

		public string[] RenderingOptions
		{
			get { return m_renderingOptions; }
		}

		public string RenderingOptionServiceName
		{
			get { return m_renderingOptionServiceName; }
		}

		#endregion
	}
}
