// Stand-in for the DataMatrix.net library (a Data Matrix barcode encoder), which no package
// registry serves: the encoder and options that FENRATRA.common's BarcodeGenerator4Raports uses,
// handing the encoding on to ZXing.Net. The picture is a real Data Matrix symbol.
using System.Collections.Generic;
using System.Drawing;
using ZXing;
using ZXing.Common;
using ZXing.Datamatrix;
using ZXing.Datamatrix.Encoder;

namespace DataMatrix.net
{
    public enum DmtxScheme
    {
        DmtxSchemeAscii,
        DmtxSchemeText
    }

    public enum DmtxSymbolSize
    {
        DmtxSymbolSquareAuto,
        DmtxSymbol96x96,
        DmtxSymbol144x144
    }

    public class DmtxImageEncoderOptions
    {
        public DmtxScheme Scheme { get; set; }
        /// <summary>Blank border around the symbol, in pixels.</summary>
        public int MarginSize { get; set; } = 10;
        public DmtxSymbolSize SizeIdx { get; set; }
    }

    public class DmtxImageEncoder
    {
        /// <summary>Side of one module, in pixels.</summary>
        private const int ModuleSize = 5;

        /// <summary>
        /// Encodes the text as a square Data Matrix symbol of the requested size (the smallest
        /// square size that holds it when no size is given) and draws it black on white.
        /// </summary>
        public Bitmap EncodeImage(string val, DmtxImageEncoderOptions options)
        {
            var hints = new Dictionary<EncodeHintType, object>
            {
                { EncodeHintType.DATA_MATRIX_SHAPE, SymbolShapeHint.FORCE_SQUARE },
                { EncodeHintType.DATA_MATRIX_DEFAULT_ENCODATION, options.Scheme == DmtxScheme.DmtxSchemeText ? Encodation.TEXT : Encodation.ASCII }
            };
            int side = options.SizeIdx == DmtxSymbolSize.DmtxSymbol144x144 ? 144 : options.SizeIdx == DmtxSymbolSize.DmtxSymbol96x96 ? 96 : 0;
            if (side > 0)
            {
                hints[EncodeHintType.MIN_SIZE] = new Dimension(side, side);
                hints[EncodeHintType.MAX_SIZE] = new Dimension(side, side);
            }

            BitMatrix matrix = new DataMatrixWriter().encode(val, BarcodeFormat.DATA_MATRIX, 0, 0, hints);

            int module = ModuleSize;
            int margin = options.MarginSize;
            var bitmap = new Bitmap(matrix.Width * module + 2 * margin, matrix.Height * module + 2 * margin);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                for (int y = 0; y < matrix.Height; y++)
                {
                    for (int x = 0; x < matrix.Width; x++)
                    {
                        if (matrix[x, y])
                        {
                            g.FillRectangle(Brushes.Black, margin + x * module, margin + y * module, module, module);
                        }
                    }
                }
            }

            return bitmap;
        }
    }
}
