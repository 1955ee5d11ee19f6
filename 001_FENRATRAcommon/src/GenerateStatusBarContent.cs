/*
 * Builds the status bar text from UserManager.CurrentUser, which must be set before the call.
 */
namespace FENRATRA.common
{
    public class GenerateStatusBarContent
    {
        public static string GenerateStatusText()
        {
            string role = "";
            string returnStatusText = "";
            // Supervisor is tested first, so a user with both flags is shown as Supervisor; with
            // neither flag the role word is Utilizator.
            if (UserManager.CurrentUser.RSupervisor)
            {
                role = "Supervisor";
            }
            else if (UserManager.CurrentUser.RAdministrator)
            {
                role = "Administrator";
            }
            else
            {
                role = "Utilizator";
            }
            returnStatusText ="Utilizator: "+ UserManager.CurrentUser.FullName+"    -    Nivel utilizator: "+role;
            return returnStatusText;
        }

    }
}
