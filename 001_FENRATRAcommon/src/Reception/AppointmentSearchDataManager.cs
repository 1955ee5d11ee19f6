/*
 * Keeps one static AppointmentSearchDataPack that any code can set or read; null until assigned.
 */
namespace FENRATRA.common.Reception
{
    public static class AppointmentSearchDataManager
    {
        public static AppointmentSearchDataPack AppointmentSearchData { get; set; }
    }
}
