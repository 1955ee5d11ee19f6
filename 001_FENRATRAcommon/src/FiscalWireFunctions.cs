/*
 * Declares a class whose only member is an empty public constructor.
 */
using System.Windows.Forms;
using System.IO.Ports;
using System.Resources;

namespace FENRATRA.common
{
    public class FiscalWireFunctions
    {
        public FiscalWireFunctions()
        {

        }
    }
}
