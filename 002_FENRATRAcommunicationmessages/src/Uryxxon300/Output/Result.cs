using FENRATRA.communication.messages.protocols.Text;
using System;

namespace FENRATRA.communication.messages.Uryxxon300.Output
{
    /// <summary>
    /// <para>Egy teszt egyetlen eredménye.</para>
    /// </summary>
    public class Result : OutputBase
    {
        /// <summary>
        /// Output record for a single test result. The copy constructor reads nothing from the
        /// other instance.
        /// </summary>
        public Result()
        {

        }

        public Result(OutputBase other)
        {

        }

        /// <summary>
        /// Set by the parser when the device marks the result line as pathologic.
        /// </summary>
        public bool IsPathologic { get; set; }

        /// <summary>
        /// <para>Ez alapján azonosítható be a pont, amihez végül szerettük volna az eredményt kapni.</para>
        /// </summary>
        public string ManufacturerDefinedTestCode { get; set; }

        /// <summary>
        /// <para>Ez alapján határozható meg, hogy negatív vagy pozitív eredmény született.</para>
        /// </summary>
        public string ResultValue { get; set; }

        /// <summary>
        /// <para>Érétkek számértéke.</para>
        /// </summary>
        public string ResultQuantitativeValue { get; set; }

        /// <summary>
        /// <para>Mérés mértékegysége.</para>
        /// </summary>
        public string ResultMU { get; set; }

        /// <summary>
        /// <para>Az eredmény elkészülésének ideje.</para>
        /// </summary>
        public DateTime ResultCompleted { get; set; }
    }
}
