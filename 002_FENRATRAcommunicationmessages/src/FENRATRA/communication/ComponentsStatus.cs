/*
 * Holds three on/off flags, one per named UI control, inside a nested value class.
 */
namespace FENRATRA.communication
{
    public static class ComponentsStatus
    {
        public class ComponentsStatusvalue
        {
            public bool SendWithResultsCheckBox { get; set; }
            public bool SendButton { get; set; }
            public bool ImportButton { get; set; }
        }
    }
}
