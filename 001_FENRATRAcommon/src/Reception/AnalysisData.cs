/*
 * Holds one analysis: its ID, name, price and payer and pack flags.
 */
namespace FENRATRA.common.Reception
{
    public class AnalysisData
    {
        public AnalysisData() { }

        /// <summary>
        /// Copies only AnalysisID and Name; Price and the three flags keep their defaults (0 and
        /// false).
        /// </summary>
        public AnalysisData(AnalysisData other)
        {
            AnalysisID = other.AnalysisID;
            Name = other.Name;
        }

        public int AnalysisID { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public bool PaidByPerson { get; set; }
        public bool PaidByCompany { get; set; }
        public bool PartOfPack { get; set; }
    }
}
