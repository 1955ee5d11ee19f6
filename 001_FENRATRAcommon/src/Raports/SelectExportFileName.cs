/*
 * Shows a dialog where the user picks the path and format of an exported report. Before showing
 * it, the caller sets filename, exportType and filetype. On Load the form builds a path in the
 * caller's folder, or on the desktop, from a base name chosen by exportType. It then checks the
 * radio button for filetype. Each radio button's CheckedChanged handler goes through
 * ChangeFiletype, which swaps the extension and writes filename, exportType and filetype back.
 * Each picture box only checks its radio button, and the TextChanged handler keeps filename equal
 * to the text box, so the caller reads the final values after OK closes the dialog.
 */
using FENRATRA.Siui;
using CrystalDecisions.Windows.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENRATRA.common.Raports
{
    public partial class SelectExportFileName : Form
    {
        /// <summary>
        /// Set by the caller before showing the form. Only its folder part is kept on Load, and it
        /// is overwritten on every edit of the text box.
        /// </summary>
        public string filename { get; set; }
        /// <summary>
        /// Read once on Load to choose the base name. ChangeFiletype later overwrites it with the
        /// format name, such as "csv".
        /// </summary>
        public string exportType { get; set; }
        /// <summary>
        /// Picks the initial radio button and is then kept equal to the last format passed to
        /// ChangeFiletype.
        /// </summary>
        public string filetype { get; set; }

        /// <summary>
        /// Base file name chosen on Load from exportType. It stays empty for any value the switch
        /// does not list.
        /// </summary>
        private string fileName = "";

        public SelectExportFileName()
        {
            InitializeComponent();
        }

        private void folderButton_Click(object sender, EventArgs e)
        {
            // Splits the current path so the folder can be preselected in the browser and the file
            // name can be added back after the choice.
            string dirPart = exportFilename.Text == "" ? null : System.IO.Path.GetDirectoryName(exportFilename.Text);
            string defaultPath = string.IsNullOrEmpty(dirPart) ? "" : System.IO.Path.GetFullPath(dirPart);

            folderBrowserDialog1.SelectedPath = defaultPath;

            string namePart = System.IO.Path.GetFileName(exportFilename.Text);
            // The part kept after the folder: "C:\Exp\log.pdf" gives defaultPath "C:\Exp" and
            // "\log.pdf", so choosing "D:\Out" yields "D:\Out\log.pdf". With no folder in the
            // text, a backslash and the bare name are used.
            string toEliminate = defaultPath == "" ? (namePart == "" ? "" : "\\" + namePart) : exportFilename.Text.Replace(defaultPath, "");

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                string fully = folderBrowserDialog1.SelectedPath + toEliminate;
                exportFilename.Text = fully;
            }
        }

        #region It's really just changing comp colors
        private void SetComponentsColor()
        {
            fileLabel.ForeColor = Color.FromArgb(206, 82, 0);
            exportFilename.ForeColor = Color.FromArgb(206, 82, 0);
            fileTypeGroupBox.ForeColor = Color.FromArgb(206, 82, 0);
            radioButtonPdf.ForeColor = Color.FromArgb(255, 33, 22);
            radioButtonWord.ForeColor = Color.FromArgb(24, 114, 217);
            radioButtonXLS.ForeColor = Color.FromArgb(46, 125, 50);
            radioButtonCSV.ForeColor = Color.FromArgb(29, 76, 43);
            radioButtonHtml.ForeColor = Color.FromArgb(0, 124, 206);
            radioButtonXml.ForeColor = Color.FromArgb(206, 82, 0);
            radioButtonTxt.ForeColor = Color.FromArgb(11, 26, 10);
        }
        #endregion

        /// <summary>
        /// On Load the designer leaves every radio button unchecked, so setRadioStatus starts from
        /// a known state.
        /// </summary>
        private void uncheckAllRadio()
        {
            radioButtonPdf.Checked = false;
            radioButtonWord.Checked = false;
            radioButtonXLS.Checked = false;
            radioButtonHtml.Checked = false;
            radioButtonCSV.Checked = false;
            radioButtonXml.Checked = false;
            radioButtonTxt.Checked = false;
        }

        private void setRadioStatus()
        {
            // The extension and name are read before a radio button is checked, because checking
            // one runs ChangeFiletype, which rewrites the text box.
            string currentFileNameExtention = System.IO.Path.GetExtension(exportFilename.Text);
            string nonExtFileName = exportFilename.Text.Replace(currentFileNameExtention, "");

            // Trace: text "...\statistica.pdf" with filetype "csv" gives nonExtFileName
            // "...\statistica". Checking CSV makes the text "...\statistica.csv", and that is
            // written again below. If filetype matches no case, no button is checked and the text
            // is left without an extension.
            switch (filetype)
            {
                case "pdf":
                    radioButtonPdf.Checked = true;
                    nonExtFileName += ".pdf";
                    filetype = "pdf";
                    break;
                case "txt":
                    radioButtonTxt.Checked = true;
                    nonExtFileName += ".txt";
                    filetype = "txt";
                    break;
                case "xml":
                    radioButtonXml.Checked = true;
                    nonExtFileName += ".xml";
                    filetype = "xml";
                    break;
                case "csv":
                    radioButtonCSV.Checked = true;
                    nonExtFileName += ".csv";
                    filetype = "csv";
                    break;
                case "html":
                    radioButtonHtml.Checked = true;
                    nonExtFileName += ".html";
                    filetype = "html";
                    break;
                case "xls":
                    radioButtonXLS.Checked = true;
                    nonExtFileName += ".xls";
                    filetype = "xls";
                    break;
                case "doc":
                    radioButtonWord.Checked = true;
                    nonExtFileName += ".doc";
                    filetype = "doc";
                    break;
            }

            exportFilename.Text = nonExtFileName; 
        }

        private void SelectExportFileName_Load(object sender, EventArgs e)
        {
            SetComponentsColor();
            uncheckAllRadio();

            exportFilename.Text = filename;

            switch (exportType)
            {
                case "worklist":
                    fileName = "fisaDeLucru";
                    break;
                case "statistics":
                    fileName = "statistica";
                    break;
                case "logs":
                    fileName = "log";
                    break;
                case "certificate":
                    fileName = "Certificat";
                    break;
                case "products":
                    fileName = "Produse";
                    break;
            }

            // Check if exportFilename is empty or has no folder and if it is set default directory to desktop
            if (exportFilename.Text == "" || string.IsNullOrEmpty(System.IO.Path.GetDirectoryName(exportFilename.Text)))
            {
                // Example: exportType "logs" with no folder gives "<Desktop>\log.pdf". PDF is the
                // starting extension until setRadioStatus applies filetype.
                exportFilename.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + "\\" + fileName + ".pdf";
            }
            else
            {
                // Only the caller's folder survives: "D:\Rap\old.xls" with exportType "logs"
                // becomes "D:\Rap\log.pdf".
                exportFilename.Text = System.IO.Path.GetFullPath(System.IO.Path.GetDirectoryName(exportFilename.Text)) + "\\" + fileName + ".pdf";
            }            

            // Must come after the path is built, since it strips that path's extension and adds
            // the one for filetype.
            setRadioStatus();
        }

        private void exportFilename_TextChanged(object sender, EventArgs e)
        {
            // Runs for typed edits as well as programmatic ones, so the filename property always
            // matches the box.
            filename = exportFilename.Text;
        }

        /// <summary>
        /// CheckedChanged also fires when this button is cleared, so ChangeFiletype can run for the
        /// button losing its check too.
        /// </summary>
        private void radioButtonPdf_CheckedChanged(object sender, EventArgs e)
        {
            ChangeFiletype("pdf");
        }

        private void pictureBoxPdf_Click(object sender, EventArgs e)
        {
            radioButtonPdf.Checked = true;
        }

        private void radioButtonCSV_CheckedChanged(object sender, EventArgs e)
        {
            ChangeFiletype("csv");
        }

        private void ChangeFiletype(string FileType)
        {
            // With no extension the whole text is kept as the stem, so "C:\out\rep" with "xml"
            // becomes "C:\out\rep.xml".
            string ext = System.IO.Path.GetExtension(exportFilename.Text);
            string FileStart = string.IsNullOrEmpty(ext) ? exportFilename.Text : exportFilename.Text.Replace(ext, "");
            exportFilename.Text = FileStart + "." + FileType;
            filename = exportFilename.Text;
            // exportType is replaced by the format name, so after Load it no longer holds the
            // report kind used for the base name.
            exportType = FileType;
            filetype = FileType;
        }

        private void radioButtonHtml_CheckedChanged(object sender, EventArgs e)
        {
            ChangeFiletype("html");
        }

        private void pictureBoxCsv_Click(object sender, EventArgs e)
        {
            radioButtonCSV.Checked = true;
        }

        private void radioButtonXLS_CheckedChanged(object sender, EventArgs e)
        {            
            ChangeFiletype("xls");
        }

        private void pictureBoxXls_Click(object sender, EventArgs e)
        {
            radioButtonXLS.Checked = true;
        }

        private void radioButtonWord_CheckedChanged(object sender, EventArgs e)
        {
            ChangeFiletype("doc");
        }

        private void pictureBoxDoc_Click(object sender, EventArgs e)
        {
            radioButtonWord.Checked = true;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            radioButtonHtml.Checked = true;
        }

        private void radioButtonXml_CheckedChanged(object sender, EventArgs e)
        {
            ChangeFiletype("xml");
        }

        private void pictureBoxXml_Click(object sender, EventArgs e)
        {
            radioButtonXml.Checked = true;
        }

        private void radioButtonTxt_CheckedChanged(object sender, EventArgs e)
        {
            ChangeFiletype("txt");
        }

        private void pictureBoxText_Click(object sender, EventArgs e)
        {
            radioButtonTxt.Checked = true;
        }
    }
}
