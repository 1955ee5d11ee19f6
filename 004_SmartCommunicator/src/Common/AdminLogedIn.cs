namespace SmartCommunicator.Common
{
    public static class AdminLogedIn
    {
        /// <summary>
        /// Shared across the process: true after a correct administrator password, until logout.
        /// </summary>
        public static bool AdminLogedInSuccessfull { get; set; }
    }
}
