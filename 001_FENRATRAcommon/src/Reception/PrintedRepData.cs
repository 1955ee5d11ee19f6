/*
 * Keeps one static Repdata instance shared by every caller, null until assigned.
 */
namespace FENRATRA.common.Reception
{
    public static class PrintedRepData
    {
        public static Repdata RepData { get; set; }
    }
}
