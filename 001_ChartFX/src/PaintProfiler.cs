/*
 * Debug counters for paint work. One method zeroes the static counters and records a start time,
 * another measures time since that start, and the rest increment a single counter each. Every
 * method carries Conditional("DEBUGPAINT"), so calls are compiled away unless that symbol is
 * defined where they are made.
 */
using System;
using System.Diagnostics;

internal sealed class PaintProfiler
{
	private static int drawCount;
	private static int invalidateCount;
	private static int layoutCount;
	private static int measureCount;
	private static int renderCount;
	private static int hitTestCount;
	/// <summary>
	/// Set by ResetCounters; ReportElapsed measures from it, so ResetCounters must run first for a
	/// meaningful interval.
	/// </summary>
	private static DateTime startTime;

	[Conditional("DEBUGPAINT")]
	public static void ResetCounters()
	{
		drawCount = 0;
		invalidateCount = 0;
		layoutCount = 0;
		measureCount = 0;
		renderCount = 0;
		hitTestCount = 0;
		startTime = DateTime.Now;
	}

	[Conditional("DEBUGPAINT")]
	public static void ReportElapsed()
	{
		DateTime now = DateTime.Now;
		TimeSpan elapsed = now.Subtract(startTime);
	}

	[Conditional("DEBUGPAINT")]
	public static void CountRender()
	{
		renderCount++;
	}

	[Conditional("DEBUGPAINT")]
	public static void CountHitTest()
	{
		hitTestCount++;
	}

	[Conditional("DEBUGPAINT")]
	public static void CountDraw()
	{
		drawCount++;
	}

	[Conditional("DEBUGPAINT")]
	public static void CountInvalidate()
	{
		invalidateCount++;
	}

	[Conditional("DEBUGPAINT")]
	public static void CountLayout()
	{
		layoutCount++;
	}

	[Conditional("DEBUGPAINT")]
	public static void CountMeasure()
	{
		measureCount++;
	}

	public PaintProfiler()
	{
	}
}
