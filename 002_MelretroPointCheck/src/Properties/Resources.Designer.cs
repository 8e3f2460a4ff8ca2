namespace Melretro.PointCheck.Properties
{
    /// <summary>
    /// Strongly typed access to the strings in Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Melretro.PointCheck.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The title text of every chart on the main window.
        /// </summary>
        internal static string GraphHelp
        {
            get { return ResourceManager.GetString("GraphHelp"); }
        }
    }
}
