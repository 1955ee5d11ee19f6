/*
 * Keeps one static UHPRDataPack shared by every caller; it is null until assigned.
 */
namespace FENRATRA.common.Reception
{
    public static class UHPRDataManager
    {
        public static UHPRDataPack UHPRData { get; set; }
    }
}
