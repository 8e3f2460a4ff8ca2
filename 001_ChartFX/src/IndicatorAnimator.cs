/*
 * Animates an indicator from a start value to the target it reports, moving linearly over the
 * indicator's AnimationSpan. A WinForms timer ticks every 50 ms; each tick recomputes CurrentValue
 * from wall-clock time since Start and asks the indicator to redraw. On reaching the target the
 * final value is applied and the timer is stopped and disposed; Finish jumps there at once.
 */
using ChartFX.WinForms.Gauge;
using System;
using System.Windows.Forms;


internal class IndicatorAnimator : IDisposable
{
    private readonly Timer timer;
    private readonly Indicator indicator;
    private readonly double startValue;
    private readonly double targetValue;
    private DateTime startTime;
    private int frameCount;
    private double currentValue;
    public IndicatorAnimator(Indicator indicator, double startValue)
    {
        this.indicator = indicator;
        this.startValue = startValue;
        this.currentValue = startValue;
        this.targetValue = this.indicator.AnimationTargetValue();
        this.timer = new Timer();
        this.timer.Interval = 50;
        this.timer.Tick += new EventHandler(this.OnTick);
    }

    public void Dispose()
    {
        if (this.timer != null)
        {
            this.timer.Dispose();
        }
    }

    public void Start()
    {
        this.startTime = DateTime.Now;
        this.timer.Start();
    }

    public bool IsRunning
    {
        get
        {
            return ((this.timer != null) && this.timer.Enabled);
        }
    }

    public double CurrentValue
    {
        get
        {
            return this.currentValue;
        }
    }

    /// <summary>
    /// secondsPerUnit is the span divided by the value distance. Example: start 0, target 50, span
    /// 2 s gives 0.04 s per unit, so 1 s yields 25 and 3 s yields 75, clamped to 50. Going from 50
    /// to 0, direction is -1 and 1 s yields 25.
    /// </summary>
    private double ComputeValue(TimeSpan elapsed)
    {
        double totalSeconds = elapsed.TotalSeconds;
        int direction = Math.Sign(this.targetValue - this.startValue);
        double secondsPerUnit = this.indicator.AnimationSpan.TotalSeconds / (direction * (this.targetValue - this.startValue));
        double distance = (direction * totalSeconds) / secondsPerUnit;
        double value = distance + this.startValue;
        if (((direction == 1) && (value > this.targetValue)) || ((direction == -1) && (value < this.targetValue)))
        {
            value = this.targetValue;
        }
        return value;
    }

    private TimeSpan Elapsed()
    {
        return new TimeSpan(DateTime.Now.Ticks - this.startTime.Ticks);
    }

    private void OnTick(object sender, EventArgs e)
    {
        this.frameCount++;
        TimeSpan span = this.Elapsed();
        this.currentValue = this.ComputeValue(span);
        this.indicator.RefreshAnimation();
        // Exact equality works because ComputeValue assigns targetValue itself when it clamps.
        if (this.currentValue == this.targetValue)
        {
            this.indicator.ApplyValue(new NumericalValue(this.targetValue), false);
            this.Stop();
        }
    }

    /// <summary>
    /// Ticks handled per elapsed second since Start, rounded down.
    /// </summary>
    public int Rate
    {
        get
        {
            TimeSpan span = this.Elapsed();
            return (int) Math.Floor(this.frameCount / span.TotalSeconds);
        }
    }

    /// <summary>
    /// Disposes the timer as well as stopping it.
    /// </summary>
    public void Stop()
    {
        if (this.timer != null)
        {
            this.timer.Stop();
            this.timer.Dispose();
        }
    }

    /// <summary>
    /// Unlike the tick path, passes true as the second ApplyValue argument.
    /// </summary>
    public void Finish()
    {
        this.currentValue = this.targetValue;
        this.indicator.ApplyValue(new NumericalValue(this.targetValue), true);
        this.Stop();
    }
}
