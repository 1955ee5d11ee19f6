/*
 * Builds the DSR^Q03 answer to an instrument's query for one patient. It holds an MSH echoing the
 * query's control id, the acceptance segments and the query's QRD text. Then come 28 fixed DSP
 * rows carrying name, birth date, sex, reception id and specimen type, one DSP row per test code,
 * and a closing DSC before the end character.
 */
using System;
using System.Collections.Generic;
using FENRATRA.communication.messages.MindrayBsSeries.Output;



namespace FENRATRA.communication.messages.MindrayBsSeries {
	public class OrderMessage : MessageBase<FENRATRA.communication.messages.MindrayBsSeries.Output.Order> {

		public const string DateFormatPattern = @"yyyyMMddHHmmss";
		public const string BDDateFormatPattern = @"yyyyMMdd";

		public OrderMessage() {
		}

		public OrderMessage( string rawMessage ) : base( rawMessage ) {
		}

		public OrderMessage( MessageBase<OutputBase> other )
		: base( other ) {
		}

		public OrderMessage( PatientData patient, Query query, List<string> codeList, string pt4Script )
		: base() {
			var patientName = patient.PatientFirstName + " " + patient.PatientLastName;
			var birhdate = patient.BirthDate.ToString( BDDateFormatPattern );
			var sex = "";

			// Any value other than exactly "M" is sent as "F", including null, empty or lowercase
			// "m".
			if ( patient.PatientSex == "M" )
				sex = "M";
			else
				sex = "F";

			// pt4Script must hold an integer, and a non-numeric string throws FormatException
			// here. An integer that matches no enum member prints as its number in DSP-26.
			var specimenType = (Order.SpecimenTypes)Convert.ToInt32( pt4Script );


			this.Message = String.Format(
						"{0}MSH|^~\\&|Mindray|ZennoNor|||{1}||DSR^Q03|{2}|P|2.3.1||||||ASCII|||\r",
						ControlField.StartOfMessage,
						DateTime.Now.ToString( DateFormatPattern ),
						query.MessageControlId
			);

			this.Message += "MSA|AA|" + query.MessageControlId + "|Message Accepted|||0|\r" +
						"ERR|0|\rQAK|SR|OK|\r" +
						query.QrdString +
						"\rQRF||||||RCT|COR|ALL||" +
						"\rDSP|1|||||" +
						"\rDSP|2|||||" +
						"\rDSP|3||" + patientName + "|||" +
						"\rDSP|4||" + birhdate + "|||" +
						"\rDSP|5||" + sex + "|||" +
						"\rDSP|6|||||" +
						"\rDSP|7|||||" +
						"\rDSP|8|||||" +
						"\rDSP|9|||||" +
						"\rDSP|10|||||" +
						"\rDSP|11|||||" +
						"\rDSP|12|||||" +
						"\rDSP|13|||||" +
						"\rDSP|14|||||" +
						"\rDSP|15|||||" +
						"\rDSP|16|||||" +
						"\rDSP|17|||||" +
						"\rDSP|18|||||" +
						"\rDSP|19|||||" +
						"\rDSP|20|||||" +
						"\rDSP|21||" + patient.ReceptionID + "|||" +
						"\rDSP|22|||||" +
						"\rDSP|23|||||" +
						"\rDSP|24|||||" +
						"\rDSP|25|||||" +
						"\rDSP|26||" + specimenType.ToString() + "|||" +
						"\rDSP|27||Mindray|||" +
						"\rDSP|28|||||\r";
			// Test rows continue the DSP numbering after the 28 fixed rows, so three codes become
			// DSP|29, DSP|30 and DSP|31, each code followed by empty components.
			int rowNumber = 29;
			codeList.ForEach( code => {
				this.Message += string.Format( "DSP|{0}||{1}^^^|||\r", rowNumber++, code );
			} );
			this.Message += "DSC||" +
						"\r" + ControlField.IntermediateEndOfText + "\r";
		}




	} // class OrderMessage
}
