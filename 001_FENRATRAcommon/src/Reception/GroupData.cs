/*
 * Wraps an int-keyed dictionary of AnalysisData, which is null until assigned.
 */
using System.Collections.Generic;

namespace FENRATRA.common.Reception
{
    public class GroupData
    {
        public Dictionary<int, AnalysisData> Analysis { get; set; }
    }
}
