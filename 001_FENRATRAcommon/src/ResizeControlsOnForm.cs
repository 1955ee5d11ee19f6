/*
 * Declares an internal class whose only member is an empty parameterless constructor.
 */
using System.Windows.Forms;

namespace FENRATRA.common
{
    class ResizeControlsOnForm
    {
        public ResizeControlsOnForm()
        {
        }
    }
}
