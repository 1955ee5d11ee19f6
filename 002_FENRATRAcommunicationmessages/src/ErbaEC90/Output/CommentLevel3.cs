using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.ErbaEC90.Output
{
    /// <summary>
    /// Holds one error code from the analyzer's comment record. The first value, NoError, is the
    /// enum default.
    /// </summary>
    public class CommentLevel3 : OutputBase
    {
        public enum ErrorCode
        {
            NoError, //No error found during analysis.
            E3,      //WBC out of measuring range 
            E4,      //WBC baseline error
            E5,      //WBC dispersion error 
            E104,    //Time out during analysis 
            E105,    //No sampling
            E108,    //Syringe ejection kept on after procedure
            E201,    //Pressure out of range during acquisition
            E210,    //HGB control error 
            E211,    //HGB baseline error
            E220,    //RBC control error 
            E221,    //RBC baseline error
        }

      
        public CommentLevel3() : base()
        {
        }
        /// <summary>
        /// Copies only the sequence and record type from the generic parse.
        /// </summary>
        public CommentLevel3(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }


        public ErrorCode ErrorCodes { get; set; }


        
    }
}
