/*
 * Routes timing and counting calls to a diagnostics provider picked from GlobalSettings on every
 * call. That provider is either a do-nothing one or one that writes Windows performance counters
 * in the GaugeFX category and keeps its own averages. Apart from GetReport, the static entry
 * points compile away in callers unless PERFORMANCE is defined. Each thread gets one counter
 * provider, with one timer per TimerKind and one counter per CounterKind. Each of these publishes
 * Avg.<name> over Base.<name> and averages a total over a count of recorded samples.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Collections;

internal partial class PerformanceMonitor
{
	public const string CategoryName = "GaugeFX";

	#region Method
	[System.Runtime.CompilerServices.SpecialName]
	private static IDiagnosticsProvider GetProvider()
	{
		if (GlobalSettings.Instance.UsePerformanceCounter)
		{
			return PerformanceCounterMonitor.Instance();
		}
		return NullPerformanceMonitor.Instance();
	}

	/// <summary>
	/// StartTimer, StopTimer and CompleteTimer map to Activate, Stop and Deactivate. With the
	/// counter provider, a timer must not be started twice and must be running to be stopped, or it
	/// throws InvalidOperationException.
	/// </summary>
	[Conditional("PERFORMANCE")]
	public static void StartTimer(TimerKind timer)
	{
		IDiagnosticsProvider provider = GetProvider();
		provider.GetTimer(timer).Activate();
		return;
	}

	[Conditional("PERFORMANCE")]
	public static void StopTimer(TimerKind timer)
	{
		IDiagnosticsProvider provider = GetProvider();
		provider.GetTimer(timer).Stop();
		return;
	}

	[Conditional("PERFORMANCE")]
	public static void CompleteTimer(TimerKind timer)
	{
		IDiagnosticsProvider provider = GetProvider();
		provider.GetTimer(timer).Deactivate();
		return;
	}

	/// <summary>
	/// IncrementCounter adds to a counter's total and MarkCounter records one sample: three
	/// IncrementCounter calls then one MarkCounter give an average of 3.
	/// </summary>
	[Conditional("PERFORMANCE")]
	public static void IncrementCounter(CounterKind counter)
	{
		IDiagnosticsProvider provider = GetProvider();
		provider.GetCounter(counter).Increment2();
		return;
	}

	[Conditional("PERFORMANCE")]
	public static void MarkCounter(CounterKind counter)
	{
		IDiagnosticsProvider provider = GetProvider();
		provider.GetCounter(counter).CreateCounterData();
		return;
	}

	public static string GetReport()
	{
		// Calls the provider's explicit Instance member, which returns the report text: empty for
		// the null provider, one line per timer for the counter provider.
		return GetProvider().Instance();
	}
	#endregion Method

	#region Internal Classes
	private partial class NullPerformanceMonitor : IDiagnosticsProvider
	{
		private static NullPerformanceMonitor instance = new NullPerformanceMonitor();
		private NullCounter counter;
		private NullTimer timer;

		private NullPerformanceMonitor()
		{
			timer = new NullTimer();
			counter = new NullCounter();
			return;
		}

		public string ReportText()
		{
			return string.Empty;
		}

		string IDiagnosticsProvider.Instance()
		{
			return this.ReportText();
		}

		/// <summary>
		/// One NullTimer and one NullCounter serve every kind, so each call gets the same
		/// do-nothing object.
		/// </summary>
		public IDisposableGauge GetTimer(TimerKind timerId)
		{
			return timer;
		}

		public ICounter GetCounter(CounterKind counterId)
		{
			return counter;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public static IDiagnosticsProvider Instance()
		{
			return instance;
		}

		#region Internal Classes
		private abstract partial class NullCounterBase : INamedItem
		{
			[System.Runtime.CompilerServices.SpecialName]
			public string GetName()
			{
				return this.GetType().Name;
			}

			[System.Runtime.CompilerServices.SpecialName]
			public bool IsValid()
			{
				return false;
			}

			public float CurrentAverage()
			{
				return 0f;
			}
		}

		private sealed class NullCounter : NullCounterBase, ICounter
		{
			public void CreateCounterData()
			{
				return;
			}

			public void Increment2()
			{
				return;
			}
		}

		private sealed class NullTimer : NullCounterBase, IDisposableGauge
		{
			public void Activate()
			{
				return;
			}

			public void Stop()
			{
				return;
			}

			public void Deactivate()
			{
				return;
			}
		}
		#endregion Internal Classes
	}

	private class PerformanceCounterMonitor : IDiagnosticsProvider
	{
		private static Hashtable monitors;
		private static object syncRoot = new object();
		private static bool categoryReady;
		private Hashtable items;

		[System.Runtime.CompilerServices.SpecialName]
		public static IDiagnosticsProvider Instance()
		{
			IDiagnosticsProvider monitor = null;
			lock (syncRoot)
			{
				// One provider per thread keeps stopwatch state from being shared between threads.
				monitor = (IDiagnosticsProvider) monitors[Thread.CurrentThread];
				if (monitor == null)
				{
					// When a new thread first asks, entries for threads that have ended are
					// dropped so the table does not keep them.
					ArrayList deadThreads = new ArrayList();
					foreach (Thread thread in monitors.Keys)
					{
						if (!thread.IsAlive)
						{
							deadThreads.Add(thread);
						}
					}
					foreach (Thread thread in deadThreads)
					{
						monitors.Remove(thread);
					}
					monitor = new PerformanceCounterMonitor();
					monitors[Thread.CurrentThread] = monitor;
				}
			}
			return monitor;
		}

		static PerformanceCounterMonitor()
		{
			monitors = new Hashtable();
			return;
		}

		/// <summary>
		/// Runs inside the Instance lock, which guards categoryReady. The first provider in the
		/// process deletes any existing GaugeFX category and creates it from this instance's
		/// counter list. Later providers build their counter objects against the existing category.
		/// </summary>
		private PerformanceCounterMonitor()
		{
			items = new Hashtable();
			if (!categoryReady && PerformanceCounterCategory.Exists("GaugeFX"))
			{
				PerformanceCounterCategory.Delete("GaugeFX");
			}
			CounterCreationDataCollection data = new CounterCreationDataCollection();
			foreach (int timerValue in Enum.GetValues(typeof(TimerKind)))
			{
				TimerKind timer = (TimerKind) timerValue;
				// Timer and counter kinds share one table; boxed values of different enum types
				// never compare equal, so equal underlying numbers do not collide.
				items[timer] = new TimerCounter(timer, data);
			}
			foreach (int counterValue in Enum.GetValues(typeof(CounterKind)))
			{
				CounterKind counter = (CounterKind) counterValue;
				items[counter] = new AverageCounter(counter, data);
			}
			if (!categoryReady)
			{
				PerformanceCounterCategory.Create("GaugeFX", string.Empty, data);
				categoryReady = true;
			}
			return;
		}

		public IDisposableGauge GetTimer(TimerKind timer)
		{
			return (IDisposableGauge) items[timer];
		}

		public ICounter GetCounter(CounterKind counter)
		{
			return (ICounter) items[counter];
		}

		public string Report()
		{
			StringBuilder text = new StringBuilder();
			foreach (TimerKind timer in Enum.GetValues(typeof(TimerKind)))
			{
				INamedItem item = this.GetTimer(timer);
				// Only timers are listed. NA appears until a sample is recorded, because Average
				// would otherwise divide by a zero count.
				text.Append(string.Format("Avg {0}: {1}", item.GetName(), item.IsValid() ? item.CurrentAverage().ToString() : "NA"));
				text.Append(Environment.NewLine);
			}
			return text.ToString();
		}

		string IDiagnosticsProvider.Instance()
		{
			return this.Report();
		}

		#region Internal Classes
		private abstract class CounterBase
		{
			private readonly string name;
			private readonly CounterCreationDataCollection counterData;
			private PerformanceCounter baseCounter;
			private int count = 0;

			/// <summary>
			/// CreateCounterData is virtual and runs here before the derived constructor body, so
			/// overrides can rely only on the name, which is assigned first.
			/// </summary>
			protected CounterBase(CounterCreationDataCollection counterData, string name)
			{
				this.name = name;
				this.counterData = counterData;
				this.counterData.Add(this.CreateCounterData());
				CounterCreationData data = new CounterCreationData();
				data.CounterName = "Base." + this.GetName();
				data.CounterType = PerformanceCounterType.AverageBase;
				// The AverageBase entry must come right after its average counter, because Windows
				// pairs an average counter with the base that follows it in the creation list.
				this.counterData.Add(data);
				return;
			}

			[System.Runtime.CompilerServices.SpecialName]
			public string GetName()
			{
				return this.name;
			}

			protected abstract CounterCreationData CreateCounterData();

			[System.Runtime.CompilerServices.SpecialName]
			protected PerformanceCounter GetOrCreateCounter()
			{
				if (this.baseCounter == null)
				{
					// Opened writable on first use and zeroed, so the published base starts at 0.
					this.baseCounter = new PerformanceCounter("GaugeFX", "Base." + this.GetName(), false);
					this.baseCounter.RawValue = 0;
				}
				return this.baseCounter;
			}

			[System.Runtime.CompilerServices.SpecialName]
			public bool IsValid()
			{
				return this.count != 0;
			}

			/// <summary>
			/// Records one sample: raises the count that is the denominator for both Average
			/// methods and bumps the published base counter to match.
			/// </summary>
			protected void Record()
			{
				this.count++;
				this.GetOrCreateCounter().Increment();
				return;
			}

			[System.Runtime.CompilerServices.SpecialName]
			protected int Count()
			{
				return this.count;
			}
		}

		private sealed class AverageCounter : CounterBase, ICounter
		{
			private PerformanceCounter averageCounter;
			private int total;

			public AverageCounter(CounterKind counter, CounterCreationDataCollection data) : base(data, counter.ToString())
			{
				return;
			}

			protected override CounterCreationData CreateCounterData()
			{
				CounterCreationData data = new CounterCreationData();
				data.CounterName = "Avg." + this.GetName();
				data.CounterType = PerformanceCounterType.AverageCount64;
				return data;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private PerformanceCounter GetAverageCounter()
			{
				if (this.averageCounter == null)
				{
					this.averageCounter = new PerformanceCounter("GaugeFX", "Avg." + this.GetName(), false);
					this.averageCounter.RawValue = 0;
				}
				return this.averageCounter;
			}

			[System.Runtime.CompilerServices.SpecialName]
			public float Average()
			{
				return this.total / (float) this.Count();
			}

			float INamedItem.CurrentAverage()
			{
				return this.Average();
			}

			public void Record2()
			{
				this.Record();
				return;
			}

			/// <summary>
			/// Through ICounter, CreateCounterData records a sample, the denominator, while
			/// Increment2 adds to the total, the numerator.
			/// </summary>
			void ICounter.CreateCounterData()
			{
				this.Record2();
			}

			public void Sample()
			{
				this.total++;
				this.GetAverageCounter().Increment();
				return;
			}

			void ICounter.Increment2()
			{
				this.Sample();
				return;
			}

			bool INamedItem.IsValid()
			{
				return this.IsValid();
			}

			string INamedItem.GetName()
			{
				return this.GetName();
			}
		}

		private sealed class TimerCounter : CounterBase, IDisposableGauge
		{
			private HighResStopwatch stopwatch;
			private long totalMilliseconds = 0;
			private PerformanceCounter averageCounter;

			public TimerCounter(TimerKind timer, CounterCreationDataCollection data) : base(data, timer.ToString())
			{
				stopwatch = new HighResStopwatch();
				return;
			}

			protected override CounterCreationData CreateCounterData()
			{
				CounterCreationData data = new CounterCreationData();
				data.CounterName = "Avg." + this.GetName();
				data.CounterType = PerformanceCounterType.AverageTimer32;
				return data;
			}

			[System.Runtime.CompilerServices.SpecialName]
			private PerformanceCounter GetAverageCounter()
			{
				if (this.averageCounter == null)
				{
					this.averageCounter = new PerformanceCounter("GaugeFX", "Avg." + this.GetName(), false);
					this.averageCounter.RawValue = 0;
				}
				return this.averageCounter;
			}

			[System.Runtime.CompilerServices.SpecialName]
			public float Average()
			{
				return this.totalMilliseconds / (float) this.Count();
			}

			float INamedItem.CurrentAverage()
			{
				return this.Average();
			}

			public void Activate()
			{
				if (this.stopwatch.IsRunning())
				{
					throw new InvalidOperationException("The watch is still running.");
				}
				this.stopwatch.Reset();
				this.stopwatch.Start();
				return;
			}

			public void Stop()
			{
				if (!this.stopwatch.IsRunning())
				{
					throw new InvalidOperationException("The watch is not running.");
				}
				this.stopwatch.Stop();
				// Whole milliseconds accumulate for Average, while the raw ticks times 1000 go to
				// the published AverageTimer32 counter.
				this.totalMilliseconds = this.totalMilliseconds + this.stopwatch.ElapsedMilliseconds();
				this.GetAverageCounter().IncrementBy(this.stopwatch.ElapsedTicks() * 1000);
				this.stopwatch.Reset();
				return;
			}

			public void Deactivate()
			{
				if (this.stopwatch.IsRunning())
				{
					// A watch that is still running is stopped first, so its time is counted.
					this.Stop();
				}
				// Several Activate/Stop rounds before one Deactivate make a single sample: 20 ms
				// and 30 ms give total 50, count 1, Average 50.
				this.Record();
				return;
			}

			bool INamedItem.IsValid()
			{
				return this.IsValid();
			}

			string INamedItem.GetName()
			{
				return this.GetName();
			}
		}
		#endregion Internal Classes
	}
	#endregion Internal Classes
}
