/*
 * Adds up a set of analysis packs, held in a dictionary, into counts and price totals split by
 * payer. Each property filters the packs on PaidByCompany or PaidByPerson and is recomputed on
 * every read, and a null dictionary gives 0 everywhere.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.common.Reception
{
    public class AnalysisPacksTotal
    {
        public Dictionary<int, AnalysisPackData> AnaysisPackList { get; set; } = new Dictionary<int, AnalysisPackData>();

        public int CompanyPaidCount
        {
            get
            {
                if (AnaysisPackList != null)
                    return AnaysisPackList.Count(a => a.Value.PaidByCompany);
                return 0;
            }
        }

        public int PersonPaidCount
        {
            get
            {
                if (AnaysisPackList != null)
                    return AnaysisPackList.Count(a => a.Value.PaidByPerson);
                return 0;
            }
        }

        public decimal TotalCompanyPrice
        {
            get
            {
                if (AnaysisPackList != null)
                    return AnaysisPackList.Where(a => a.Value.PaidByCompany).Sum(a => a.Value.CompanyPrice.GetValueOrDefault());
                return 0;
            }
        }

        /// <summary>
        /// Sums Price, which reads PersonPrice for these packs because PaidByPerson is true. A pack
        /// with both flags set counts in both totals and both counts. For example, a person pack at
        /// 50 and a company pack at 80 give TotalPrice 130 and TotalCount 2.
        /// </summary>
        public decimal TotalPersonPrice
        {
            get
            {
                if (AnaysisPackList != null)
                    return AnaysisPackList.Where(a => a.Value.PaidByPerson).Sum(a => a.Value.Price);
                return 0;
            }
        }

        public decimal TotalPrice => TotalCompanyPrice + TotalPersonPrice;

        public int TotalCount => CompanyPaidCount + PersonPaidCount;
    }
}
