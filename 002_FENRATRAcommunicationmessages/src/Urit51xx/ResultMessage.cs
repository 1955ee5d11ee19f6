namespace FENRATRA.communication.messages.Urit51xx
{
    /// <summary>
    /// ORU^R01 results. The segments are laid out as the MindrayBC53xx ones, so its parse reads them
    /// and the items are mapped over: patient id from OBR-3, numeric OBX rows only.
    /// </summary>
    public class ResultMessage : MessageBase<Output.Result>
    {
        public ResultMessage(string rawMessage) : base(rawMessage)
        {
        }

        /// <summary>
        /// Returns null when the header or any result segment does not parse.
        /// </summary>
        public override Output.Result TryParse()
        {
            var parsed = new MindrayBC53xx.ResultMessage(Message).TryParse();
            if (parsed == null)
                return null;

            var result = new Output.Result(parsed.MessageControlId) { PatientId = parsed.PatientId };
            result.Items = parsed.Items.ConvertAll(ri => new Output.ResultItem
            {
                ManufacturerDefinedTestCode = ri.ManufacturerDefinedTestCode,
                ResultValue = ri.ResultValue,
                ResultMU = ri.ResultMU
            });
            return result;
        }
    }
}
