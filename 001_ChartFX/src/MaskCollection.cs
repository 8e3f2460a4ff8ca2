using System;
using System.Collections;

using ChartFX.WinForms.Gauge.VectorialEngine;

internal sealed class MaskCollection : ICloneable, IEnumerable, BorderTreeItem
{
	#region MaskEntry

	class MaskEntry : ICloneable
	{
		private int      m_nIndex;
		private MaskInfo m_mask;

		public MaskEntry(int nIndex, MaskInfo mask)
		{
			m_nIndex = nIndex;
			m_mask = mask;
		}

		public int Index
		{
			get { return m_nIndex; }
		}

		public MaskInfo Mask
		{
			get { return m_mask; }
		}

		public object Clone()
		{
			return new MaskEntry(this.Index, (MaskInfo)this.Mask.Clone());
		}
	}

	#endregion

	private Hashtable m_hsPathMask;

	#region constructors
	public MaskCollection(VectorialRenderer renderer)
	{
		m_hsPathMask = new Hashtable();

		int nIndex = 0;
		foreach (ShapePath path in renderer.Shapes)
		{
			if (path.Mask != MaskTypes.None)
			{
				m_hsPathMask[path] = new MaskEntry(nIndex, new MaskInfo(path.Mask));
				++nIndex;
			}
		}
	}

	private MaskCollection(MaskCollection mc)
	{
		m_hsPathMask = new Hashtable();
		foreach (DictionaryEntry entry in mc.m_hsPathMask)
			m_hsPathMask[entry.Key] = ((MaskEntry)entry.Value).Clone();
	}

	public object Clone()
	{
		return new MaskCollection(this);
	}
	#endregion

	#region IEnumerable

	public IEnumerator GetEnumerator()
	{
		ArrayList enums = new ArrayList(m_hsPathMask.Count);

		foreach(DictionaryEntry entry in m_hsPathMask)
		{
			MaskEntry indMask = (MaskEntry)entry.Value;
			enums.Add(indMask.Mask);
		}

		return enums.GetEnumerator();
	}

	#endregion

	#region Public Members

	public int CountMasks(MaskTypes types)
	{
		int nCount = 0;

		foreach(DictionaryEntry entry in m_hsPathMask)
		{
			MaskEntry indMask = (MaskEntry)entry.Value;

			if ((indMask.Mask.MaskType & types) != MaskTypes.None)
				++nCount;
		}

		return nCount;
	}

	public void SetMask(MaskTypes types, bool bValue)
	{
		foreach(DictionaryEntry entry in m_hsPathMask)
		{
			MaskEntry indMask = (MaskEntry)entry.Value;

			if ((indMask.Mask.MaskType & types) != MaskTypes.None)
				indMask.Mask.SetEnabled(bValue);
			else
				indMask.Mask.SetEnabled(!bValue);
		}
	}

	void BorderTreeItem.UpdateMask(MaskTypes types, bool bValue)
	{
		this.SetMask(types, bValue);
	}

	void BorderTreeItem.SetMaskTypeEnabled(MaskTypes type, bool bValue)
	{
		foreach (MaskInfo mask in this.GetMasksOfType(type))
			mask.SetEnabled(bValue);
	}

	void BorderTreeItem.SetExactMaskTypeEnabled(MaskTypes type, bool bValue)
	{
		this.SetExactTypeEnabled(type, bValue);
	}

	public MaskInfo[] GetMasksOfType(MaskTypes types)
	{
		ArrayList list = new ArrayList();

		foreach(DictionaryEntry entry in m_hsPathMask)
		{
			MaskEntry indMask = (MaskEntry)entry.Value;
			if ((indMask.Mask.MaskType & types) != MaskTypes.None)
				list.Add(indMask.Mask);
		}

		return (MaskInfo[])list.ToArray(typeof(MaskInfo));
	}


	public void SetExactTypeEnabled(MaskTypes type, bool bValue)
	{
		foreach(DictionaryEntry entry in m_hsPathMask)
		{
			MaskEntry indMask = (MaskEntry)entry.Value;
			if (indMask.Mask.MaskType == type)
				indMask.Mask.SetEnabled(bValue);
		}
	}


	public MaskInfo this[int nIndex]
	{
		get
		{
			foreach(DictionaryEntry entry in m_hsPathMask)
			{
				MaskEntry indMask = (MaskEntry)entry.Value;

				if (indMask.Index == nIndex)
					return indMask.Mask;
			}

			throw new ArgumentException("Index out of range.");
		}
	}

	public MaskInfo this[ShapePath path]
	{
		get
		{
			MaskEntry indMask = (MaskEntry)m_hsPathMask[path];

			return indMask == null ? null : indMask.Mask;
		}
	}

	public int Count
	{
		get { return m_hsPathMask.Count; }
	}

	#endregion
}
