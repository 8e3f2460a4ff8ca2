/*
 * Holds one mask's type, enabled flag, optional colors and optional opacity override, with setters
 * that keep simple rules on colors and opacity.
 */
using System;
using System.Drawing;

using ChartFX.WinForms.Gauge.VectorialEngine;

internal sealed class MaskInfo : ICloneable
{
	#region Members

	private MaskTypes m_type;
	private bool      m_bVisible;
	private Color[]   m_colors;
	private byte      m_nAlpha;

	private bool      m_bOverrideAlpha = false;

	#endregion

	#region Constructors
	public MaskInfo(MaskTypes mtype)
	{
		m_type = mtype;
		m_bVisible = true;
	}
	#endregion

	public object Clone()
	{
		// This is a shallow copy, so the colors array is shared with the clone.
		return this.MemberwiseClone();
	}

	public override string ToString()
	{
		return string.Format("{0} ({1})", GetType().Name, m_type);
	}

	#region Properties

	public MaskTypes MaskType
	{
		get { return m_type; }
	}

	public bool IsEnabled
	{
		get { return m_bVisible; }
	}

	public void SetEnabled(bool value)
	{
		m_bVisible = value;
	}

	public bool IsColorless
	{
		get { return m_colors == null; }
	}

	public Color[] Colors
	{
		get
		{
			// With no colors set, a single default is returned: Black for Color masks and
			// Color.Empty for other types.
			if (m_colors == null)
				return new Color[] {m_type == MaskTypes.Color ? Color.Black : Color.Empty};
			else
				return m_colors;
		}
	}

	public void SetColors(Color[] value)
	{
		// null means colorless; an empty array is rejected so that Colors and PrimaryColor can
		// always read index 0.
		if (value != null && value.Length == 0)
			throw new ArgumentException("The array should be null or its length should be greater or equal to one.");

		m_colors = value;
	}

	public Color PrimaryColor
	{
		get
		{
			Color[] colors = Colors;
			if (colors.Length > 1)
				throw new InvalidOperationException("The color of the requested mask is multi-dimentional.");
			return colors[0];
		}
	}

	public void SetPrimaryColor(Color value)
	{
		this.SetColors(new Color[] {value});
	}

	public bool HasOpacity
	{
		get { return m_bOverrideAlpha; }
	}

	public byte Opacity
	{
		get { return m_nAlpha; }
	}

	public void SetOpacity(byte value)
	{
		// 255 turns the override off without clearing the stored alpha, so Opacity may still
		// report an earlier value; HasOpacity tells whether it applies.
		if (value == 255)
			m_bOverrideAlpha = false;
		else
		{
			m_nAlpha = value;
			m_bOverrideAlpha = true;
		}
	}

	#endregion
}
