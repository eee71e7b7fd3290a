namespace BridgeManagement
{
    public class LANNEZOConfig
    {
        /// <summary>
        /// Mobile number of the user who logged in, printed on the PDF reports
        /// </summary>
        public static string LoggedInUser { get; set; }
    }
}
