/*
 * Fixed IRadialMetrics that returns the start angle, sweep angle and scale given to its
 * constructor, suitable as input to AllowableAngleResolver.
 */
using ChartFX.WinForms.Gauge;



internal class RadialScaleSpan : IRadialMetrics
{
    private readonly float startAngle;
    private readonly float sweepAngle;
    private readonly RadialScale scale;
    public RadialScaleSpan(float startAngle, float sweepAngle, RadialScale scale)
    {
        this.startAngle = startAngle;
        this.sweepAngle = sweepAngle;
        this.scale = scale;
    }

    float IRadialMetrics.GetStartAngle()
    {
        return this.startAngle;
    }

    float IRadialMetrics.GetSweepAngle()
    {
        return this.sweepAngle;
    }

    RadialScale IRadialMetrics.GetScale()
    {
        return this.scale;
    }
}
