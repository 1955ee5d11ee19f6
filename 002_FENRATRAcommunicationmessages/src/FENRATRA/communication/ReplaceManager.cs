/*
 * Holds a shared list of result text corrections. Each correction maps one result text to another,
 * matched either exactly or by containment.
 */
using System.Collections.Generic;

namespace FENRATRA.communication
{
    public static class ReplaceManager
    {
        /// <summary>
        /// Null until the program assigns a list.
        /// </summary>
        public static List<ResultCorrections> resultCorrections { get; set; } 
    }

    public class ResultCorrections
    {
        public ResultCorrections()
        {

        }
        public ResultCorrections(string FromResult, string ToResult, bool ExactText)
        {
            fromResult = FromResult;
            toResult = ToResult;
            exactText = ExactText; 
        }
        public string fromResult { get; set; }
        public string toResult { get; set; }
        public bool exactText { get; set; } //true - Exact Text mode  //false - Contains Text mode
    }
}
