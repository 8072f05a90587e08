namespace TS.UI
{
    /// <summary>
    /// The app's current settings, set by the program when it starts.
    /// </summary>
    public class AppService
    {
        private static readonly AppService instance = new AppService();
        public string ProductID { get; set; }
        public string SiteID { get; set; }
        public string VersionID { get; set; }
        public string Version { get; set; }
        public static AppService GetInstance()
        {
            return instance;
        }
    }
}
