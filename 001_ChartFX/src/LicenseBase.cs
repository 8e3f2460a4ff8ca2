using System;
using System.ComponentModel;

/// <summary>
/// The licence a gauge carries, as the surfaces and the licence overlay ask it: the status of the
/// licence the gauge class obtained through its LicenseProvider, the trial (grace) state and the
/// notice text.
/// </summary>
internal sealed class LicenseBase
{
	private readonly LicenseInstance instance;
	private bool graceSuspended;

	/// <summary>
	/// Wraps the licence LicenseManager returned for the gauge type; without one, the undecoded
	/// licence of that type stands for it, whose status is not valid.
	/// </summary>
	public LicenseBase(Type type, System.ComponentModel.License license)
	{
		this.instance = license as LicenseInstance;
		if (this.instance == null)
		{
			this.instance = new LicenseInstance(type);
		}
	}

	/// <summary>
	/// The status of the licence: zero when it is valid.
	/// </summary>
	public int ErrorCode()
	{
		return (int) this.instance.GetStatus();
	}

	/// <summary>
	/// True for a valid trial licence, unless the grace display is suspended.
	/// </summary>
	public bool IsGracePeriod()
	{
		if (this.graceSuspended || this.ErrorCode() != 0)
		{
			return false;
		}
		return (this.instance.GetEndText() & (LicenseFlags) 5) == (LicenseFlags) 5;
	}

	/// <summary>
	/// True when the licence carries a name that must be shown over the gauge.
	/// </summary>
	public bool RequiresNotice()
	{
		return this.ErrorCode() == 0 && !string.IsNullOrEmpty(this.Message());
	}

	public string Message()
	{
		return this.instance.GetDisplayName();
	}

	public void StartGrace()
	{
		this.graceSuspended = false;
	}

	public void EndGrace()
	{
		this.graceSuspended = true;
	}

	public IEdgeStyle License()
	{
		return this.instance;
	}
}

/// <summary>
/// The kind of overlay the licence puts over a gauge: a = none or the notice text, b = the error
/// text or the trial logo.
/// </summary>
internal enum jj
{
	a = 0,
	b = 1,
}
