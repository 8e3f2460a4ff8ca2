using System;
using ChartFX.WinForms.Gauge.HitDetection;

/// <summary>
/// A hit target together with the visit index at which it was hit.
/// </summary>
internal class HitTestEntry2
{
	#region Fields (2) 

	private int node;
	private IHitTestTargetBoundable boundable;

	#endregion Fields 

	#region Constructors (1) 

	/// <summary>
	/// constructor
	/// </summary>
	/// <param name="boundable"></param>
	/// <param name="node"></param>
	public HitTestEntry2(IHitTestTargetBoundable boundable, int node)
	{
		this.boundable = boundable;
		this.node = node;
	}

	#endregion Constructors 

	#region Properties (2) 

	/// <summary>
	/// The nodeIndex
	/// </summary>
	public int Index {get {return this.node;}}

	/// <summary>
	/// the boundable
	/// </summary>
	public IHitTestTargetBoundable Target {get {return this.boundable;}}

	#endregion Properties 

	#region Methods (2) 

	// Public Methods (2) 

	/// <summary>
	/// Returns true if the indexes are equal
	/// </summary>
	/// <param name="value"></param>
	/// <returns></returns>
	public override bool Equals(object value)
	{
		if(value is HitTestEntry2)
		{
			HitTestEntry2 other = (HitTestEntry2) value;
			return other.Index == Index;
		}
		else
		{
			return false;
		}
	}
	/// <summary>
	/// Returns the hashcode of the Index property
	/// </summary>
	/// <returns></returns>
	public override int GetHashCode()
	{
		return Index;
	}

	#endregion Methods 
}
