/*
 * Carries one result row for a reception: IDs for the reception, barcode, service, analysis,
 * parameter and group, plus the result value and unit, normal limits and their print text,
 * observations and accreditation flags. ResultValue, IsPathologic and the normal limits are
 * strings, so no numeric comparison happens here.
 */
namespace FENRATRA.common.Results
{
    public class ResultData
    {
        public ResultData() { }

        public int ReceptionId { get; set; }
        public int ReceptionBarcodeId { get; set; }
        public string AnalisysAndParametername { get; set; }
        public int ReceptionServiceId { get; set; }
        public int AnalisysId { get; set; }
        public int ParameterId { get; set; }
        public string ResultValue { get; set; }
        public string MeasurementUnit { get; set; }
        public string IsPathologic { get; set; }
        public string NormalValueMin { get; set; }
        public string NormalValueMax { get; set; }
        public string NormalValuePrint { get; set; }
        public string AnalysisObservation { get; set; }
        public string AnalysisGroupObservation { get; set; }
        public int AnalysisGroupId { get; set; }
        public bool AnalysisAcreditated { get; set; }
        public bool ParameterAcreditated { get; set; }
    }
}
