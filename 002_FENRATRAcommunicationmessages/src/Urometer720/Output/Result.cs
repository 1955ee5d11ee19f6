using FENRATRA.communication.messages.protocols.Text;
using System;

namespace FENRATRA.communication.messages.Urometer720.Output
{
    /// <summary>
    /// A single parsed result line from a Urometer720 report.
    /// </summary>
    public class Result : OutputBase
    {
        public Result()
        {

        }

        public Result(OutputBase other)
        {

        }

        /// <summary>
        /// True only when the line starts with "*".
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
