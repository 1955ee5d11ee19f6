/*
 * Parses an EU5600Pro ORU result. The base class supplies the control id, and the first OBR gives
 * the patient id. Each numeric OBX becomes an item whose value is split into a qualitative part
 * and a quantitative part, with unit text removed.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.MindrayEU5600Pro.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MindrayEU5600Pro {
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
				foreach ( var item in items ) {
					if ( item.Contains( "|" ) ) {
						var obr = item.Split( '|' );
						if ( obr[0] == "OBR" ) {
							// OBR-3 of the first OBR is the patient id. A short OBR, or a null
							// base parse, makes the whole result null.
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
							if ( obx[2] == "NM" ) {

								var id = obx[3].Split( '^' );
								string resultValue = "";
								string resultQuantitativeValue = "";
								// A value like "1+(2.8mmol/L)" gives "1+" as the result. After
								// dropping ")" and the listed unit strings, it gives "2.8" as the
								// quantitative value.
								if ( obx[5].Contains( "(" ) ) {
									int startIndex = obx[5].IndexOf( "(" );
									resultValue = obx[5].Substring( 0, startIndex );
									resultQuantitativeValue = obx[5].Substring( ( startIndex ) + 1 ).Replace( @")", "" ).Replace( @"mmol/L", "" ).Replace( @"mg/mmol", "" ).Replace( @"Ery/μL", "" ).Replace( @"mg/dL", "" ).Replace( @"Leu/無", "" );
								} else {
									// Without parentheses the whole value is kept minus the listed
									// unit strings, and the quantitative value stays empty.
									resultValue = obx[5].Replace( @"mmol/L", "" ).Replace( @"mg/mmol", "" ).Replace( @"Ery/μL", "" ).Replace( @"Leu/無", "" );
								}
								//AutoValue
								if ( resultValue == "-" ) {
									resultValue = "NEGATIV";
								}
								if ( resultValue == "norm." ) {
									resultValue = "NORMAL";
								}

								// The code is OBX-3's second component alone, with OBX-6 kept
								// separately as the unit.
								result.Items.Add( new Output.ResultItem() {
									ManufacturerDefinedTestCode = id[1],
									ResultValue = resultValue,
									ResultQuantitativeValue = resultQuantitativeValue,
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
