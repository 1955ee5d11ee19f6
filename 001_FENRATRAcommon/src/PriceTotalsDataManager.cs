/*
 * Keeps person and company price totals in one static slot, null until assigned; no member
 * computes them.
 */
namespace FENRATRA.common
{
    public static class PriceTotalsDataManager
    {
        public static PriceTotalsData PriceTotals { get; set; }
    }

    /// <summary>
    /// Each end price is stored separately from its total and discount; this class does not derive
    /// it.
    /// </summary>
    public class PriceTotalsData
    {
        public decimal TotalPerson { get; set; }
        public decimal DiscountPerson { get; set; }
        public decimal EndPricePerson { get; set; }
        public decimal TotalCompany { get; set; }
        public decimal DiscountCompany { get; set; }
        public decimal EndPriceCompany { get; set; }


    }
}
