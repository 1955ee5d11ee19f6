/*
 * Describes one analysis pack: its ID, name, the analyses it contains and separate person and
 * company prices. Price reads and writes PersonPrice when PaidByPerson is set and CompanyPrice
 * otherwise, and a null price reads as 0.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.common.Reception
{
    public class AnalysisPackData
    {
        public int PackID { get; set; }
        public string Name { get; set; }
        public decimal Price
        {
            get => PaidByPerson ? PersonPrice.GetValueOrDefault() : CompanyPrice.GetValueOrDefault();
            set
            {
                if (PaidByPerson)
                    PersonPrice = value;
                else
                    CompanyPrice = value;
            }
        }

        public decimal? PersonPrice { get; set; }

        public decimal? CompanyPrice { get; set; }

        public bool PaidByPerson { get; set; }
        public bool PaidByCompany { get; set; }

        /// <summary>
        /// Joins the IDs with commas and no spaces, so IDs 3 and 7 give "3,7"; this property and
        /// AnalysisIdList both need AnalysisList to be set.
        /// </summary>
        public string AnalysisIdsString => string.Join(",", AnalysisIdList.ConvertAll(a => a.ToString()));

        public List<int> AnalysisIdList => AnalysisList.ConvertAll(a => a.AnalysisID);

        public List<AnalysisData> AnalysisList { get; set; }
    }
}
