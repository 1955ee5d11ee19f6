/*
 * Holds the current payer's five requirement flags in one static slot, which
 * SendingCompanyData.LoadCompanyData fills; it stays null until first assigned.
 */
namespace FENRATRA.common
{
    public static class CompanyDecontDataManager
    {
        public static CompanyDecontData CompanyDecont { get; set; }
    }

    public class CompanyDecontData
    {
        public bool MustHaveCNP { get; set; }
        public bool MustHaveDiagnostic { get; set; }
        public bool MustHaveTicketData { get; set; }
        public bool MustHaveSpecialPrice { get; set; }
        public bool MustRespectNorms { get; set; }
    }
  
 }
