/*
 * Holds the current reception's operation, program type, reception type and ID in one static slot,
 * null until assigned.
 */
namespace FENRATRA.common
{
    public static class ReceptionOperations
    {
        public static ReceptionOperation ReceptionData { get; set; }

    }
    public class ReceptionOperation
    {
        public string OperationType { get; set; }
        /// <summary>
        /// LoadCompanyData compares this with LAB, ECO and RAD and their VET-prefixed forms to
        /// choose which ticket supplies the payer.
        /// </summary>
        public string ProgramType { get; set; }
        public string ReceptionType { get; set; }
        public int ReceptionId { get; set; }
        public bool MissingTestWarning { get; set; }
    }
}
