/*
 * Tests the shared library's picture and window helpers. Barcodes are rendered to PNG bytes and
 * read back with ZXing, each window is driven by a handler on its Shown event, and label printing
 * is judged by the exception it raises when no port or spooler exists. ShowDialog blocks until the
 * window closes, so each window test attaches its interaction to Shown before calling it.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using FENRATRA.common;
using FENRATRA.common.Raports;
using FENRATRA.Common.Raports;
using Xunit;
using ZXing;

namespace FENRATRA.Tests
{
    /// <summary>
    /// 001's pictures, its two windows (under xvfb-run) and label printing.
    /// </summary>
    public class CommonFormsTests
    {
        [Fact]
        public void BarcodeImages_DecodeBackToTheirText()
        {
            const string text = "REC-2024-00017";

            // "Matrix" is expected to encode the text as it is. "MatrixCompressed" is expected to
            // store it gzipped and then base64-encoded, so the decoded text is undone through both
            // steps before comparing.
            Assert.Equal(text, Decode(BarcodeGenerator4Raports.GenerateMatrixBarcode(text, "Matrix", "4x4"), BarcodeFormat.DATA_MATRIX));
            string compressed = Decode(BarcodeGenerator4Raports.GenerateMatrixBarcode(text, "MatrixCompressed", "4x4"), BarcodeFormat.DATA_MATRIX);
            using (var zip = new GZipStream(new MemoryStream(Convert.FromBase64String(compressed)), CompressionMode.Decompress))
            using (var reader = new StreamReader(zip, Encoding.UTF8))
            {
                Assert.Equal(text, reader.ReadToEnd());
            }
            // Code 128 is drawn by the Zen.Barcode drawer, which passes the encoding to ZXing, so
            // the picture must decode to the same text.
            Assert.Equal(text, Decode(BarcodeGenerator4Raports.Generatebarcode(text, "Code128"), BarcodeFormat.CODE_128));
            // The second argument becomes the user and the first the pass in the built link, and
            // the QR picture of that link must decode to the identical string.
            string link = BarcodeGenerator4Raports.GenerateQRCodeLink("17", "1800101221144");
            Assert.Equal("https://results.example/login.php?user=1800101221144&pass=17", link);
            Assert.Equal(link, Decode(BarcodeGenerator4Raports.Generatebarcode(link, "CodeQR"), BarcodeFormat.QR_CODE));
        }

        [Theory]
        [InlineData("112,5")]
        [InlineData("180.1")]
        [InlineData("ax")]
        public void ReturnGraph_GivesAPictureForAnyAngleText(string angle)
        {
            // The angle may use a comma or a point as separator, or may not be a number at all.
            // Each case only has to yield a readable image of nonzero size.
            using (Image picture = Image.FromStream(new MemoryStream(GlassReceiptGraphs.returnGraph(angle))))
            {
                Assert.True(picture.Width > 0 && picture.Height > 0);
            }
        }

        [Fact]
        public void SelectExportFileName_KeepsTheFolder_NamesTheFileAfterTheExportAndType()
        {
            // The folder of the given path is kept and joined with a backslash to the name chosen
            // for the export type ("logs" gives log.csv), so on this platform the result mixes '/'
            // and '\'.
            Assert.Equal(Tuple.Create(DialogResult.OK, "/tmp/export\\log.csv", "csv"), ShowExportDialog("/tmp/export/vechi.txt", "logs", "csv"));
            // An empty path falls back to the Desktop folder, and "worklist" is expected to map to
            // fisaDeLucru.
            Assert.Equal(Tuple.Create(DialogResult.OK, Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\fisaDeLucru.pdf", "pdf"),
                ShowExportDialog("", "worklist", "pdf"));
        }

        [Fact]
        public void RaportPreview_ShowsTheReportMaximized_AndEscapeClosesIt()
        {
            // An empty ReportClass is enough for the viewer to take it as its source.
            var report = new ReportClass();
            using (var preview = new RaportPreview { ReportSource = report })
            {
                CrystalReportViewer viewer = (CrystalReportViewer)preview.Controls["crystalReportViewer1"];
                object shownReport = null;
                bool drillDown = true;
                FormWindowState state = FormWindowState.Normal;
                preview.Shown += delegate
                {
                    shownReport = viewer.ReportSource;
                    drillDown = viewer.EnableDrillDown;
                    state = preview.WindowState;
                    // A key pressed in the viewer reaches the form first (KeyPreview).
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(preview, new object[] { new KeyEventArgs(Keys.Escape) });
                };

                // Escape is expected to close the dialog with Cancel, which is also what lets
                // ShowDialog return.
                Assert.Equal(DialogResult.Cancel, preview.ShowDialog());
                Assert.Same(report, shownReport);
                Assert.False(drillDown);
                Assert.Equal(FormWindowState.Maximized, state);
            }
        }

        /// <summary>
        /// The printer is reached only through a serial port or the Windows spooler, neither of which
        /// exists here: the serial labels stop at Open (before the first write), the spooler label
        /// needs a printer name and then stops at the first winspool call.
        /// </summary>
        [Fact]
        public void PrintBarcode_StopsAtTheMissingPortOrSpooler()
        {
            // The label uses serial settings for COM7 and asks for two copies. PrinterName is left
            // unset at first so the spooler path's own check can be seen.
            var label = new Parameterek
            {
                Port = "COM7", BaudRate = 9600, parity = "Even", Databit = 7, stopBit = "2", flowControl = "XonXoff",
                density = "8", barCodeType = "Code128", width = 2, wideBar = 4, height = 50, BarcodeId = "12345",
                IDHeight = 3, nameHeight = 2, consHeight = 1, Name = "POPESCU ION", Consumable = "EDTA", Copies = 2
            };

            Assert.Throws<IOException>(() => PrintBarcode.PrintBarcodeWithParams(label));
            Assert.Throws<IOException>(() => PrintBarcode.PrintBarcodeTSPLWithParams(label));
            // Without a printer name the spooler path fails at argument checking, and only after a
            // name is set does it reach the missing native library.
            Assert.Throws<ArgumentNullException>(() => PrintBarcode.PrintBarcodeUSBLWithParams(label));
            label.PrinterName = "Zebra LP2824";
            Assert.Throws<DllNotFoundException>(() => PrintBarcode.PrintBarcodeUSBLWithParams(label));
        }

        /// <summary>
        /// Limiting the reader to one format and setting PureBarcode matches the way the pictures
        /// are drawn. A failed decode yields null, which fails the Equal assertions that call this
        /// helper.
        /// </summary>
        private static string Decode(byte[] picture, BarcodeFormat format)
        {
            using (var bitmap = new Bitmap(new MemoryStream(picture)))
            {
                var reader = new BarcodeReader();
                reader.Options.PossibleFormats = new[] { format };
                reader.Options.PureBarcode = true;
                return reader.Decode(bitmap)?.Text;
            }
        }

        /// <summary>
        /// Opens the dialog as its callers do, presses its export button once it is shown and returns
        /// what the callers read afterwards.
        /// </summary>
        private static Tuple<DialogResult, string, string> ShowExportDialog(string filename, string exportType, string filetype)
        {
            using (var dialog = new SelectExportFileName { filename = filename, exportType = exportType, filetype = filetype })
            {
                // The button is clicked only after Shown, once the dialog's message loop is
                // running, so the click's handler closes a dialog that is already open.
                dialog.Shown += delegate { ((Button)dialog.Controls.Find("startExportButton", true)[0]).PerformClick(); };
                DialogResult result = dialog.ShowDialog();
                // filename and filetype are read after ShowDialog returns because clicking the
                // button rewrites them. The using block disposes the dialog only after they are
                // read.
                return Tuple.Create(result, dialog.filename, dialog.filetype);
            }
        }
    }
}
