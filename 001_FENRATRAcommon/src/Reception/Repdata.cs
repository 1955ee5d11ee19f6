/*
 * Holds four separate flags, each false until set.
 */
namespace FENRATRA.common.Reception
{
    public class Repdata
    {
        public bool CAA { get; set; }
        public bool FLA { get; set; }
        public bool CAA_NOCONFIRM { get; set; }
        public bool FLA_NOCONFIRM { get; set; }
    }
}
