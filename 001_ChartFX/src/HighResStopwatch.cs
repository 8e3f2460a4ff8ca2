/*
 * Times intervals with the Windows high-resolution performance counter. Start and Stop each store
 * a raw counter reading, and the elapsed values are the difference of the two, so they mean
 * something only after a Stop. The tick rate is read once for the type and turns ticks into
 * milliseconds.
 */
using System;
using System.Runtime.InteropServices;

internal class HighResStopwatch
{
	private long startTicks;
	private long stopTicks;
	private bool running;
	private static long frequency;

	#region API
	[DllImport("kernel32.dll")]
	private static extern void QueryPerformanceFrequency(out long value);

	[DllImport("kernel32.dll")]
	private static extern void QueryPerformanceCounter(out long value);
	#endregion API

	#region Constructor
	public HighResStopwatch()
	{
		running = false;
		return;
	}

	static HighResStopwatch()
	{
		QueryPerformanceFrequency(out frequency);
		return;
	}
	#endregion Constructor

	#region Method
	public void Reset()
	{
		// Only clears the running flag; the last readings stay, so the elapsed values still
		// describe the previous interval.
		running = false;
		return;
	}

	public void Start()
	{
		if (running)
		{
			throw new InvalidOperationException("The watch is already running.");
		}
		QueryPerformanceCounter(out startTicks);
		running = true;
		return;
	}

	public void Stop()
	{
		if (!running)
		{
			throw new InvalidOperationException("The watch is not running.");
		}
		QueryPerformanceCounter(out stopTicks);
		running = false;
		return;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public long ElapsedTicks()
	{
		return this.stopTicks - this.startTicks;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int ElapsedMilliseconds()
	{
		// Multiplying before dividing keeps sub-second precision in integer math: 25,000 ticks at
		// 10,000,000 per second gives 25,000,000 / 10,000,000 = 2 ms, truncated.
		return (int) ((this.stopTicks - this.startTicks) * 1000L / frequency);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsRunning()
	{
		return this.running;
	}
	#endregion Method
}
