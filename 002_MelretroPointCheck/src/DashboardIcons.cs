namespace Melretro.SQLhealthCheck.Core.Drawing
{
    /// <summary>
    /// The dashboard pictures shown before any status is known: None is the "unknown" image, the
    /// first of the large image list.
    /// </summary>
    public enum DashboardIcons
    {
        None = 0
    }
}
