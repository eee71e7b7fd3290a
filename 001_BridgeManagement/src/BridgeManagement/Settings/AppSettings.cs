namespace BridgeManagement.Settings
{
    public class AppSettings
    {
        /// <summary>
        /// Registration database (RegInfo), set at start from App.config's DB_ProdConnection
        /// </summary>
        public static string connectionString { get; set; }
    }
}
