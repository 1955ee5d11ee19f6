/*
 * Parses a C3100 ORU result. The base class supplies the control id, and the segments split on
 * carriage returns give the patient id from the first OBR and one item per numeric OBX.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.MindrayC3100.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MindrayC3100 {
	public class ResultMessage : MessageBase<Result> {
		public ResultMessage() {
		}

		public ResultMessage( string rawMessage ) : base( rawMessage ) {
		}

		public ResultMessage( MessageBase<OutputBase> other )
		: base( other ) {
		}


		public override Result TryParse() {
			try {
				var result = base.TryParse();
				//OBR
				var items = Message.Split( new[] { "\r" }, StringSplitOptions.None );
				// OBR-3 of the first OBR becomes the patient id, and a shorter OBR throws so the
				// whole parse yields null. A null from the base parse also ends as null.
				foreach ( var item in items ) {
					if ( item.Contains( "|" ) ) {
						var obr = item.Split( '|' );
						if ( obr[0] == "OBR" ) {
							result.PatientId = obr[3];
							break;
						}
					}
				}
				//OBX
				foreach ( var item in items ) {
					if ( item.Contains( "|" ) ) {
						var obx = item.Split( '|' );
						if ( obx[0] == "OBX" ) {
							// Only numeric OBX values are kept, and other value types are skipped.
							if ( obx[2] == "NM" ) {

								// The test code is OBX-3's second component plus the OBX-6 unit in
								// parentheses, so "1^GLU" with "mmol/L" becomes "GLU(mmol/L)".
								var id = obx[3].Split( '^' );
								result.Items.Add( new Output.ResultItem() { 
									ManufacturerDefinedTestCode = id[1] + "("+obx[6]+")", 
									ResultValue = obx[5], 
									ResultMU = obx[6] 
								} );
							}
						}
					}
				}
				return result;
			} catch ( Exception ex ) {
				Debug.Print( ex.Message );
				return null;
			}
		}
	}
}
