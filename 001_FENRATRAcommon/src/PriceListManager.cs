/*
 * Exposes the active price-list settings through one static property, which stays null until a
 * PriceListData is assigned.
 */
namespace FENRATRA.common
{
    public static class PriceListManager
    {
        public static PriceListData PriceList { get; set; }
    }

    /// <summary>
    /// Percentages are whole-number ints while the four amounts are decimals; nothing here links or
    /// validates them.
    /// </summary>
    public class PriceListData
    {
        public int person { get; set; }
        public int company { get; set; }
        public int personFCardProcent { get; set; }
        public int CompanyFCardProcent { get; set; }
        public decimal PersRecLab { get; set; }
        public decimal PersRecCab { get; set; }
        public decimal CompRecLab { get; set; }
        public decimal CompRecCab { get; set; }
    }
}
