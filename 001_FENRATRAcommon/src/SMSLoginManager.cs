/*
 * Holds one process-wide SMSLogInSuccessfull value in a static property, null until set.
 */
namespace FENRATRA.common
{
    public static class SMSLoginManager
    {
        public static FENRATRA.Model.SMSLogInSuccessfull CUser { get; set; }
    }
}
