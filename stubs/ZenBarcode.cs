// Stand-in for the Zen.Barcode.Rendering.Framework library (barcode drawing), which no package
// registry serves: the Code 128 and QR drawers that FENRATRA.common's BarcodeGenerator4Raports
// uses, handing the encoding on to ZXing.Net. The pictures are real barcodes, without text.
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace Zen.Barcode
{
    public abstract class BarcodeDraw
    {
        private readonly BarcodeFormat _format;

        protected BarcodeDraw(BarcodeFormat format)
        {
            _format = format;
        }

        /// <summary>
        /// Draws the barcode maxBarHeight pixels high, one pixel per module for Code 128; a QR
        /// symbol is drawn maxBarHeight pixels square.
        /// </summary>
        public Image Draw(string text, int maxBarHeight)
        {
            var writer = new BarcodeWriter
            {
                Format = _format,
                Options = new EncodingOptions
                {
                    Height = maxBarHeight,
                    Width = _format == BarcodeFormat.QR_CODE ? maxBarHeight : 0,
                    PureBarcode = true
                }
            };
            return writer.Write(text);
        }
    }

    public class Code128BarcodeDraw : BarcodeDraw
    {
        internal Code128BarcodeDraw() : base(BarcodeFormat.CODE_128)
        {
        }
    }

    public class CodeQrBarcodeDraw : BarcodeDraw
    {
        internal CodeQrBarcodeDraw() : base(BarcodeFormat.QR_CODE)
        {
        }
    }

    public static class BarcodeDrawFactory
    {
        /// <summary>Code 128 (its check symbol is always added).</summary>
        public static Code128BarcodeDraw Code128WithChecksum { get; } = new Code128BarcodeDraw();

        public static CodeQrBarcodeDraw CodeQr { get; } = new CodeQrBarcodeDraw();
    }
}
