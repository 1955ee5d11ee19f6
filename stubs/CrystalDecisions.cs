// Stands in for SAP Crystal Reports for .NET (CrystalDecisions.CrystalReports.Engine and
// CrystalDecisions.Windows.Forms), which no package registry serves. Only the members that
// FENRATRA.common's RaportPreview uses are here; the viewer is a plain control that keeps its
// settings and repaints on refresh or zoom; it does not render reports.
using System;
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>
    /// Base of the report classes that the report designer generates.
    /// </summary>
    public class ReportClass
    {
    }
}

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType
    {
        None
    }

    public class DrillEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public delegate void DrillEventHandler(object source, DrillEventArgs e);

    /// <summary>
    /// The report viewer control: holds the report source and the toolbar settings.
    /// </summary>
    public class CrystalReportViewer : Control
    {
        public object ReportSource { get; set; }
        public int ActiveViewIndex { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public bool EnableDrillDown { get; set; } = true;
        public bool ShowCopyButton { get; set; } = true;
        public bool ShowExportButton { get; set; } = true;
        public bool ShowGotoPageButton { get; set; } = true;
        public bool ShowGroupTreeButton { get; set; } = true;
        public bool ShowLogo { get; set; } = true;
        public bool ShowParameterPanelButton { get; set; } = true;
        public bool ShowPrintButton { get; set; } = true;
        public bool ShowRefreshButton { get; set; } = true;
        public ToolPanelViewType ToolPanelView { get; set; }

        public event DrillEventHandler Drill;

        public void RefreshReport()
        {
            Invalidate();
        }

        public void Zoom(int zoomLevel)
        {
            Invalidate();
        }
    }
}
