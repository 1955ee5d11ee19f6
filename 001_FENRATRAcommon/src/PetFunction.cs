/*
 * Shares one pet operation record, holding the id and search terms, program-wide through a static
 * property that is null until set.
 */
namespace FENRATRA.common
{
    public static class PetFunction
    {
        public static PetsDataFunctions PetData { get; set; }
    }

    public class PetsDataFunctions
    {
        public string OperationType { get; set; }
        public int PetId { get; set; }
        public string NameSearch { get; set; }
        public string PropertyOfSearch { get; set; }

    }
}
