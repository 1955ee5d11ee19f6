/*
 * Carries one order query: the barcode as received, the id without its prefix, the probe-type
 * code, the analyser id, and patient and test data.
 */
namespace FENRATRA.communication
{
    public class PatientDataForOrder
    {
        public PatientData PatientData { get; set; }
        public QuerryAnalysis QuerryAnalysis { get; set; }
        public string PatientId { get; set; }        
        public string BarcodeId { get; set; }
        public string ProbeType {get; set; }

        public int AnalyserId { get; set; }
    }
}
