namespace FENRATRA.common
{
    /// <summary>
    /// 02a - Parameters for PersonsFunciton - *
    /// </summary>
    public static class PersonsFunction
    {
        /// <summary>
        /// Shared static holder that stays null until assigned, so readers must check it before
        /// use.
        /// </summary>
        public static PersonsDataFunctions PersonsData { get; set; }
    }

    /// <summary>
    /// 02b - Method for PersonsFunction  - *
    /// </summary>
    public class PersonsDataFunctions
    {
        /// <summary>
        /// 02b-01 - New - *
        /// To define a new person
        /// </summary>
        public string OperationType { get; set; }

        /// <summary>
        /// 02b-02 - Identify - *
        /// To identify a person
        /// </summary>
        public int PersonId { get; set; }
        /// <summary>
        /// Plain values with no validation. Null or empty text is kept as given.
        /// </summary>
        public string NameSearch { get; set; }
        public string CNPSearch { get; set; }
    }
}
