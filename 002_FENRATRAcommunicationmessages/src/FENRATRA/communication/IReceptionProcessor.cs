/*
 * Defines a processor that turns a reception into the next reception plus result items, creates
 * fresh receptions, and exposes a query event.
 */
using System;
using System.Collections.Generic;

namespace FENRATRA.communication
{
    public interface IReceptionProcessor
    {
        IReceptionBase Process(IReceptionBase reception, out List<ResultItem> results);

        IReceptionBase GetNewReception();

        IReceptionBase GetNewReception(string patientId);

        event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        int DeviceId { get; set; }

        int CoolDownTimerInterval { get; }
    }
}
