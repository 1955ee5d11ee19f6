namespace FENRATRA.common
{
    /// <summary>
    /// 03 - ProgramTypeDataPack
    /// </summary>
    public static class ProgramType
    {
        /// <summary>
        /// 03a - Communicator
        /// </summary>
        public static ProgramTypeDataPack PrgType { get; set; } = new ProgramTypeDataPack() { ProgramTypeUsed = "Communicator", LogIsUsed = "YES" };
    }

    /// <summary>
    /// 03b - Data for the program type
    /// </summary>
    public class ProgramTypeDataPack
    {
        /// <summary>
        /// 03b-01 - To identify the event used in a specific operation
        /// </summary>
        public string ProgramTypeUsed { get; set; }
        /// <summary>
        /// 03b-02 - Used to decide if the operations sohould be used in the Log Table. It is only used if this LogIsUsed='YES'
        /// </summary>
        public string LogIsUsed { get; set; }
    }
}
