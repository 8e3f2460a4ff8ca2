/*
 * Numbers the persisted schema versions; Lastest and SP4 share value 5.
 */
namespace ChartFX.WinForms.Gauge
{
    internal enum SchemaVersion
    {
        NoSpecified = 0,

        InitialVersion = 1,

        SP1 = 2,

        SP2 = 3,

        SP3 = 4,

        Lastest = 5,

        SP4 = 5,
    }
}
