/*
 * Holds the test codes for one query; the list is null until assigned.
 */
using System.Collections.Generic;

namespace FENRATRA.communication
{
    public class QuerryAnalysis
    {
        public List<string> TestCodes {get; set; }
    }
}
