/*
 * Declares two internal services that take a start angle, or a start and sweep angle, for a scale
 * index and return an applied angle. Both report a text through an out parameter, and the sweep
 * service also reports a range check.
 */
namespace ChartFX.WinForms.Gauge.Designer.Services
{
    [global::PropertyKindAttribute(global::PropertyKind.KindB)]
    internal interface IAppliedStartAngleService
    {
        float AppliedStartAngle(float startAngle, int scaleIndex, out string results);
    }

    [global::PropertyKindAttribute(global::PropertyKind.KindB)]
    internal interface IAppliedSweepAngleService
    {
        float AppliedSweepAngle(float startAngle, float sweepAngle, int scaleIndex, out string results, out bool sweepAngleInRange);
    }
}
