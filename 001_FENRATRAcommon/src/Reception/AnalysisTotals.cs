/*
 * Summarises a dictionary of AnalysisData entries as counts and price sums, split by whether an
 * entry is paid by company or by person. Every property reads the dictionary again on each call,
 * so results follow later changes to it; a null dictionary gives zero counts and sums and a null
 * name list. An entry with both flags set counts in both splits and so twice in the totals.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.common.Reception
{
    public class AnalysisTotals
    {
        public Dictionary<int, AnalysisData> AnaysisList { get; set; } = new Dictionary<int, AnalysisData>();
        public int CompanyPaidCount
        {
            get
            {
                if (AnaysisList != null)
                {
                    return AnaysisList.Count(a => a.Value.PaidByCompany);
                }
                return 0;
            }
        }  

        public int PersonPaidCount
        {

            get
            {
                if (AnaysisList != null)
                {
                    return AnaysisList.Count(a => a.Value.PaidByPerson);
                }
                return 0;
            }
        }

        public decimal TotalCompanyPrice
        {
            get
            {
                if (AnaysisList != null)
                {
                    return AnaysisList.Where(a => a.Value.PaidByCompany).Sum(a => a.Value.Price);
                }
                return decimal.Zero;
            }
        }

        public decimal TotalPersonPrice
        {

            get
            {
                if (AnaysisList != null)
                {
                   return AnaysisList.Where(a => a.Value.PaidByPerson).Sum(a => a.Value.Price);
                }
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Takes the names of every entry, whatever its payment flags, in the dictionary's
        /// enumeration order.
        /// </summary>
        public List<string> CheckedAnalisysList
        {
            get
            {
                if (AnaysisList != null)
                {
                    var s= AnaysisList.Values.Select(a => a.Name).ToList();
                    return s;
                }
                return null;
            }
        }

        /// <summary>
        /// For example, company prices 10 and 15 plus one person price of 5 give 25 + 5 = 30.
        /// </summary>
        public decimal TotalPrice => TotalCompanyPrice + TotalPersonPrice;
        public int TotalCount => CompanyPaidCount + PersonPaidCount;
    }

}
