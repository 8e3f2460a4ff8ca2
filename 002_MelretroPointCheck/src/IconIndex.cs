namespace Melretro.PointCheck
{
    /// <summary>
    /// The images of the status pictures, in the order of the large image list.
    /// </summary>
    public enum IconIndex
    {
        Unknown = 0,
        OK = 1,
        Warning = 2,
        Error = 3
    }
}
