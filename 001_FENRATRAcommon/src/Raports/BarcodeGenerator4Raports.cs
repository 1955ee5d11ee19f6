/*
 * Turns a string into barcode image bytes for reports. The Data Matrix path picks a symbol size,
 * and can gzip the UTF-8 text and Base64-encode it before encoding. The Code128 and QR paths draw
 * through Zen.Barcode. Each image goes through ImageFunctions.ImageToByteArray. A separate helper
 * builds a login link string from two identifiers.
 */
using DataMatrix.net;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace FENRATRA.common.Raports
{
    public static class BarcodeGenerator4Raports
    {
        public static byte[] GenerateMatrixBarcode(string value, string barcodeType, string size)
        {
            DmtxImageEncoderOptions options = new DmtxImageEncoderOptions();
            // Only "6x6" selects the 144x144 symbol; any other size, null included, falls to
            // default and gets 96x96.
            switch (size)
            {
                case ("6x6"):
                    options = new DmtxImageEncoderOptions
                    {
                        Scheme = DmtxScheme.DmtxSchemeText,
                        MarginSize = 10,
                        SizeIdx = DmtxSymbolSize.DmtxSymbol144x144

                    };
                    break;
                default:
                    options = new DmtxImageEncoderOptions
                    {
                        Scheme = DmtxScheme.DmtxSchemeText,
                        MarginSize = 10,
                        SizeIdx = DmtxSymbolSize.DmtxSymbol96x96

                    };
                    break;
            }
            // "Matrix" and any unrecognized type, null included, encode the text unchanged; only
            // "MatrixCompressed" takes the compression path.
            switch (barcodeType)
            {
                case ("Matrix"):
                default:
                    DmtxImageEncoder encoder = new DmtxImageEncoder();
                    string input = value;

                    var barcode = encoder.EncodeImage(input, options);
                    return ImageFunctions.ImageToByteArray(barcode);
                case ("MatrixCompressed"):
                    DmtxImageEncoder encoder2 = new DmtxImageEncoder();
                    string input2 = value;

                    if (input2.Length > 0)  // don't compress empty array, or you get the "magic value"
                    {
                        var compressed = Compress(Encoding.UTF8.GetBytes(input2));
                        // Base64 turns the gzip bytes into characters the text scheme can carry,
                        // at about 4/3 the compressed size, e.g. 30 bytes become 40 characters.
                        input2 = Convert.ToBase64String(compressed);
                    }
                    var barcode2 = encoder2.EncodeImage(input2, options);
                    return ImageFunctions.ImageToByteArray(barcode2);

            }
        }
        public static byte[] Generatebarcode(string value, string barcodeType)
        {
            // Any type other than "CodeQR", null included, draws Code128 with checksum; both draws
            // pass 50 as the height argument.
            switch (barcodeType)
            {
                case ("Code128"):
                default:
                    Zen.Barcode.Code128BarcodeDraw barcodeCode128 = Zen.Barcode.BarcodeDrawFactory.Code128WithChecksum;
                    return ImageFunctions.ImageToByteArray(barcodeCode128.Draw(value, 50));

                case ("CodeQR"):

                    Zen.Barcode.CodeQrBarcodeDraw qrCode = Zen.Barcode.BarcodeDrawFactory.CodeQr;
                    return ImageFunctions.ImageToByteArray(qrCode.Draw(value, 50));
            }
        }
        static byte[] Compress(byte[] data)
        {
            using (var compressedStream = new MemoryStream())
            {
                // Passing true leaves the MemoryStream open when the gzip stream is disposed. That
                // disposal writes the final block and trailer, so ToArray runs only after this
                // using closes.
                using (var zipStream = new GZipStream(compressedStream, CompressionLevel.Optimal, true))
                {
                    zipStream.Write(data, 0, data.Length);
                    zipStream.Flush();
                }
                return compressedStream.ToArray();
            }
        }

        /// <summary>
        /// Reverses Compress by inflating gzip data into a fresh MemoryStream.
        /// </summary>
        static byte[] Decompress(byte[] data)
        {
            using (var compressedStream = new MemoryStream(data))
            using (var zipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
            using (var resultStream = new MemoryStream())
            {
                zipStream.CopyTo(resultStream);
                return resultStream.ToArray();
            }
        }
        /// <summary>
        /// Places CNP as the user value and barcodeId as the pass value in the link text.
        /// </summary>
        public static string GenerateQRCodeLink(string barcodeId, string CNP) {
            return "https://results.example/login.php?user=" + CNP + "&pass=" + barcodeId;

        }
    }
}
