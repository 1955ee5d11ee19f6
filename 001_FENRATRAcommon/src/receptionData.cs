/*
 * Carries a single string, ComboData, as a settable property.
 */
namespace FENRATRA.common
{
    public class receptionData
    {
        public string ComboData { get; set; }
    }
}
