/*
 * Holds one process-wide AnalysisTotals instance, created at type initialization and replaceable.
 */
using FENRATRA.common.Reception;

namespace FENRATRA.common
{
    public static class AnalysisDataManager
    {
        public static AnalysisTotals Data { get; set; } = new AnalysisTotals();
    }
  
 }
