/*
 * Holds one process-wide AnalysisPacksTotal instance, created at type initialization and
 * replaceable.
 */
using FENRATRA.common.Reception;

namespace FENRATRA.common
{
    public static class AnalysisPackDataManager
    {
        public static AnalysisPacksTotal Data { get; set; } = new AnalysisPacksTotal();
    }
  
 }
