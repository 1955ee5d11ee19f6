/*
 * Keeps one static ResultCommentDataPack shared by every caller; it is null until assigned.
 */
namespace FENRATRA.common.Reception
{
    public static class ResultCommentDataManager
    {
        public static ResultCommentDataPack ResultCommentData { get; set; }
    }
}
