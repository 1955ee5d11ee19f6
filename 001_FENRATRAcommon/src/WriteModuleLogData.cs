/*
 * Records a module start by inserting the current user's ID, the module name, the MAC address and
 * the local IP into moduleloadlog through DBModule.ExecuteScript, and discards the returned
 * string.
 */
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace FENRATRA.common
{
    public class WriteModuleLogData
    {
        public static void WiretModuleStartToLog(string moduleName)
        {
            string mac = commonFunctions.GetMacAddress();
            string localIp = commonFunctions.GetLocalIPAddress();

            // UserManager.CurrentUser must be set first. moduleName is inserted as written, with
            // no quotes added, unlike the other three values.
            string insertScript = "INSERT INTO `moduleloadlog` (`USERID`, `MODULE`, `MACADDRESS`, `LOCALIP`) VALUES ('" +
                UserManager.CurrentUser.ID.ToString() + "', " + moduleName + ", '" + mac + "','" + localIp + "')";

            string s = DBModule.ExecuteScript(insertScript);
        }
    }
}
