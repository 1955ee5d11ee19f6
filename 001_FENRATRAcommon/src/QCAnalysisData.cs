/*
 * Describes QC analyses by id and name and collects them in an int-keyed dictionary, whose count
 * and name list are computed on each read.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.common
{
    public class QCAnalysisData
    {
        public QCAnalysisData()
        {
            
        }

        /// <summary>
        /// Copies both properties; a null argument throws NullReferenceException.
        /// </summary>
        public QCAnalysisData(QCAnalysisData other)
        {
            AnalysisID = other.AnalysisID;
            Name = other.Name;
        }




        public int AnalysisID { get; set; }
        public string Name { get; set; }
    }

    public class QCAnalysisTotals
    {
        public int TotalCount
        {
            get
            {
                if (AnaysisList != null)
                {
                    return AnaysisList.Count();
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Builds a fresh list of names in dictionary order on each read; an empty dictionary gives
        /// an empty list, while a dictionary set to null gives null.
        /// </summary>
        public List<string> CheckedAnalisysList
        {
            get
            {
                if (AnaysisList != null)
                {
                    var checkedAList = AnaysisList.Values.Select(a => a.Name).ToList();
                    return checkedAList;
                }
                
                return null;
            }
        }
        public Dictionary<int , QCAnalysisData> AnaysisList { get; set; } =
            new Dictionary<int, QCAnalysisData>();
    }
}
