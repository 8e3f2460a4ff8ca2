/*
 * The delegates the main window queues its own methods with when a worker thread calls them.
 */
namespace Melretro.PointCheck
{
    public delegate void AddGraphDataDelegate(DetailsData newDetailsData, PingData newPingData);
    public delegate void NewDataAvailableDelegate();
    public delegate void SetLabelShowAlertsVisibleDelegate(bool visible);
    public delegate void UpdateStatusDelegate();
}
