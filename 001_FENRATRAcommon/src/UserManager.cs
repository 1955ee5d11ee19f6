/*
 * Holds one process-wide User value in a static property, null until set.
 */
namespace FENRATRA.common
{
    public static class UserManager
    {
        public static FENRATRA.Model.User CurrentUser { get; set; }
    }
}
