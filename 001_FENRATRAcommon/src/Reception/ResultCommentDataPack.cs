/*
 * Pairs a reception id with a group type, both held as strings.
 */
namespace FENRATRA.common.Reception
{
    public class ResultCommentDataPack
    {
        public string ReceptionId { get; set; }
        public string GroupType { get; set; }
    }
}
