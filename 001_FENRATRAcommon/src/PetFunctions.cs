/*
 * Separate static holder of a pet operation record; values set here are independent of
 * PetFunction.PetData.
 */
namespace FENRATRA.common
{
    public static class PetFunctions
    {
        public static PetDataFunctions PetData { get; set; }
    }

    public class PetDataFunctions
    {
        public string OperationType { get; set; }
        public int PetId { get; set; }
        public string NameSearch { get; set; }
        public string PropertyOfSearch { get; set; }
    }
}
