/*
 * Holds one process-wide DBdata value in a static settable property, null until assigned.
 */
namespace FENRATRA.common
{
    public static class DBdataManager
    {
        public static FENRATRA.Model.DBdata databaseconnect { get; set; }
    }
}
