/*
 * Holds a second process-wide DBdata value in a static property, null until assigned.
 */
namespace FENRATRA.common
{
    public static class SLDBdataManager
    {
        public static FENRATRA.Model.DBdata databaseconnect { get; set; }
    }
}
