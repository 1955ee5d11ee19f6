/*
 * Keeps one static ReceptionSearchDataPack that any code can set or read; null until assigned.
 */
namespace FENRATRA.common.Reception
{
    public static class ReceptionSearchDataManager
    {
        public static ReceptionSearchDataPack ReceptionSearchData { get; set; }
    }
}
