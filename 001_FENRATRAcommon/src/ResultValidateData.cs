/*
 * ValidateData groups the options of one validation request: button and result flags, plus barcode
 * and reception-date bounds for an advanced range. ResultValidateData holds one shared instance in
 * a static property, null until assigned, so every reader sees the last object set.
 */
using System;

namespace FENRATRA.common
{
    public class ResultValidateData
    {
        public static ValidateData DataForValidate { get; set; }
    }

    public class ValidateData
    {
        public bool SaveButton { get; set; }
        public bool CancelButton { get; set; }
        public bool NoResult { get; set; }
        public bool CommentsTo { get; set; }
        public bool AdvancedValidate { get; set; }
        public bool AdvancedBarcodeId { get; set; }
        public bool AdvancedReceptionDate { get; set; }
        public string FromBarcodeId { get; set; }
        public string ToBarcodeId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }


}
