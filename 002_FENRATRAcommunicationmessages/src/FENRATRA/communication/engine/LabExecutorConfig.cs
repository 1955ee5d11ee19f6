/*
 * Holds the settings and callbacks a lab executor is given: a result batch limit, plus delegates
 * for adapter status, connection state changes, logging text with its direction, received result
 * lists and patient query replies.
 */
using FENRATRA.communication.adapters;
using System;
using System.Collections.Generic;

namespace FENRATRA.communication.engine
{
    public class LabExecutorConfig
    {
        public int MaxResultBatchCount { get; set; } = 50; //  初始默认50
        public AdapterBase.StatusChanged OnAdapterStatusChange { get; set; }
        public EventHandler<bool> OnConnectionStateChanged { get; set; }
        public Func<string, LabExecutor.CommDirection, bool> LogFunction { get; set; }
        public Func<List<ResultItem>, int> OnResultsReceived { get; set; }
        public Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceived { get; set; }
       
    }
}
