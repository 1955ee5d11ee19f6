namespace FENRATRA.communication.messages.RaytoRAC050
{
    /// <summary>
    /// ORU^R01 results. The segments are laid out as the WondFo ones, so its parse reads them and
    /// the items are mapped over: patient id from the first OBR, every OBX as code, value and unit.
    /// </summary>
    public class ResultMessage : MessageBase<Output.Result>
    {
        public ResultMessage(string rawMessage) : base(rawMessage)
        {
        }

        /// <summary>
        /// Returns null when the header or any segment does not parse.
        /// </summary>
        public override Output.Result TryParse()
        {
            var parsed = new WondFo.ResultMessage(Message).TryParse();
            if (parsed == null)
                return null;

            var result = new Output.Result { MessageControlId = parsed.MessageControlId, PatientId = parsed.PatientId };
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
