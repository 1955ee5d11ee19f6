/*
 * Gives a DataGridView one shared look: no outer border, lines only between rows, shaded alternate
 * rows, custom selection colours, a row-header column users cannot resize, and flat dark column
 * headers in 10-point Arial with white text.
 */
using System.Windows.Forms;
using System.Drawing;

namespace FENRATRA.common
{
    public class DataGridFormatStyle
    {

       public static void StyleDatagridviews(DataGridView DataGrid)
        {
            DataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            DataGrid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(238, 239, 249);
            DataGrid.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            DataGrid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(44, 112, 127);
            DataGrid.DefaultCellStyle.SelectionForeColor = Color.FromArgb(167, 218, 229);
            DataGrid.BackgroundColor = Color.FromArgb(230, 230, 230);

            DataGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            // Must be false for the header colours set below to show; with visual styles on, the
            // system theme paints the column headers instead.
            DataGrid.EnableHeadersVisualStyles = false;
            DataGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGrid.ColumnHeadersDefaultCellStyle.Font = new Font("Arial",10);
            DataGrid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(33, 86, 113);
            DataGrid.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
        }
      }
}
