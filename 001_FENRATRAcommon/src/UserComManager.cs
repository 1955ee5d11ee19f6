/*
 * Holds one process-wide ComUser value in a static property, null until set.
 */
namespace FENRATRA.common
{
    public static class UserComManager
    {
        public static FENRATRA.Model.ComUser CurrentComUser { get; set; }
    }
}
