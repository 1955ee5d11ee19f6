/*
 * Holds one process-wide superUser value in a static property, null until set.
 */
namespace FENRATRA.common
{
    public static class SuperUserManager
    {
        public static FENRATRA.Model.superUser SuperCurrentUser { get; set; }
    }
}
