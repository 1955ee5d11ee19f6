/*
 * Drives one reception for this HL7 device: Process looks only at the first received message and,
 * by its type, queues replies on the reception and returns any results. A query gets a QCK and
 * then a DSR order built from patient data supplied by the OnQueryReceivedHandler subscriber; a
 * result gets an ACK and is converted into ResultItem records stamped with DeviceId. Both paths
 * leave the reception in Responding, while ACK, QCK and order messages from the device get no
 * reply.
 */
using FENRATRA.communication.messages.protocols.HL7;
using FENRATRA.communication.messages.UritCa331.Output;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.communication.messages.UritCa331.processing
{
    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval => 10;

        /// <summary>
        /// Both overloads create a reception with fresh MessageAttributes; the second also passes
        /// patientId to the base.
        /// </summary>
        public IReceptionBase GetNewReception()
        {
            return new UritCa311Reception(new MessageAttributes());
        }

        public IReceptionBase GetNewReception(string patientId)
        {
            return new UritCa311Reception(patientId, new MessageAttributes());
        }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        /// <summary>
        /// <para>Ez az osztály egy vagy több üzenetet dolgoz fel, így expliciten egy listaként ad vissza eredményeket.</para>
        /// </summary>
        /// <param name="reception">Ezt kell feldolgozni</param>
        /// <param name="results">Az összes eddig feldolgozott eredményt visszaadja, üres, ha nem volt egy sem még (a sorrend a feldolgozás sorrendjével azonos)</param> 
        public IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            // Only the first message is handled; later ones in the same reception are not read by
            // this call.
            IMessage currentMessage = reception.Messages.FirstOrDefault();
            if (currentMessage == null)
            {
                reception.Fail("No message in the reception!");
                return reception;
            }

            switch (currentMessage.Type)
            {
                case MessageType.FullQuery:
                    var query = new QueryMessage(currentMessage.Raw).TryParse();
                    if (query == null)
                    {
                        reception.Fail("Query message could not be parsed!");
                        return reception;
                    }
                    string messageControlId = query.MessageControlId;
                    var queryAcknowledge = new QueryAcknowledge(messageControlId);
                    // The QCK is queued before the order; it passes 3000 as the third
                    // OutgoingMessage argument where the order passes 0.
                    reception.AddOutgoingMessage(new OutgoingMessage(new QueryAcknowledgeMessage(queryAcknowledge).Message, false, 3000));
                    
                    // The handler is invoked directly, so a subscriber must be attached and must
                    // return an object with PatientData, QuerryAnalysis and ProbeType set; the QRD
                    // patient id is sent as both PatientId and BarcodeId.
                    var patientDataForOrder1 = OnQueryReceivedHandler(new PatientDataForOrder()
                    {
                        PatientId = query.PatientId,
                        BarcodeId = query.PatientId
                    });

                    reception.PatientData = patientDataForOrder1.PatientData;

                    // ProbeType becomes the pt4Script argument, so it must be an integer string or
                    // OrderMessage throws here.
                    reception.AddOutgoingMessage(new OutgoingMessage(
                        new OrderMessage(reception.PatientData, query, patientDataForOrder1.QuerryAnalysis.TestCodes, patientDataForOrder1.ProbeType).Message,
                        false,
                        0));
                    reception.State = ReceptionState.Responding;
                    break;
                case MessageType.FullResult:
                    var result = new ResultMessage(currentMessage.Raw).TryParse();
                    if (result == null)
                    {
                        reception.Fail("Result message could not be parsed!");
                        return reception;
                    }
                    messageControlId = result.MessageControlId;

                    var acknowledge = new Acknowledge(messageControlId);

                    reception.AddOutgoingMessage(new OutgoingMessage(new AcknowledgeMessage(acknowledge).Message, false, 0));
                    reception.State = ReceptionState.Responding;
                    // Every OBX item takes the OBR patient id and DeviceId; the fourth argument is
                    // passed as null.
                    results = result.Items.ConvertAll(ri => new ResultItem(result.PatientId, ri.ManufacturerDefinedTestCode, ri.ResultValue, null, DeviceId));
                    List<ResultSaveItems> aresults = new List<ResultSaveItems>();
                    foreach (ResultItem i in results)
                    {
                        string msg = "PatientId = " + i.PatientId.ToString() + "; TestID = " + i.TestId.ToString() + "; ResultValue = " + i.Result.ToString();

                        aresults.Add(new ResultSaveItems(i.PatientId.ToString(), i.TestId.ToString(), i.Result.ToString(), "", true));
                    }
                    break;
                // These types fall through with no reply and no state change.
                case MessageType.HL7ACK:
                    break;
                case MessageType.HL7QCK:
                    break;
                case MessageType.FullOrder:
                    break;
            }


            return reception;
        }
    }
}
