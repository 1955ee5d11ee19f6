/*
 * Plain settings holder with only public read-write properties and no logic. It carries
 * serial-port options, barcode label positions and sizes, label texts, printer name and copy
 * count. Having no explicit constructor and settable properties, it fits XmlSerializer.
 */
using System.Xml.Serialization;

namespace FENRATRA.common
{
    /// <summary>
    /// 06 - Parameters for Coms
    /// </summary>
    public class Parameterek
    {
        /// <summary>
        /// Numeric settings default to 0 and text settings to null until assigned.
        /// </summary>
        public int DeviceCode { get; set; }
        public int Databit { get; set; }
        public int BaudRate { get; set; }
        public int wideBar { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public int BarcodeHorizontalPosition { get; set; }
        public int IDHeight { get; set; }
        public int IDHorizontalPosition { get; set; }
        public int nameHeight { get; set; }
        public int NameHorizontalPosition { get; set; }
        public int consHeight { get; set; }
        public int ConsumableHorizontalPosition { get; set; }
        public string BarcodeId { get; set; }
        public string ComType { get; set; }
        public string Port { get; set; }
        public string parity { get; set; }
        public string stopBit { get; set; }
        public string flowControl { get; set; }
        public string density { get; set; }
        public string barCodeType { get; set; }
        public string Name { get; set; }
        public string Consumable { get; set; }
        public int Copies { get; set; }
        public string PrinterName { get; set; }
    }
}
