/*
 * Stand-in for CrystalDecisions (Crystal Reports, the report renderer), which does not run here.
 * It reads no layout from the template: a report is the bound data set's tables written out as
 * text, which the viewer shows and Export writes to the chosen file whatever its format.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public enum ExportDestinationType { NoDestination, DiskFile }
    public enum ExportFormatType { NoFormat, WordForWindows, PortableDocFormat, Excel, RichText }

    public class FormatOptions { }
    public class ExcelFormatOptions : FormatOptions { }
    public class PdfRtfWordFormatOptions : FormatOptions { }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class ExportOptions
    {
        public DiskFileDestinationOptions ExportDestinationOptions { get; set; }
        /// <summary>Another name for ExportDestinationOptions.</summary>
        public DiskFileDestinationOptions DestinationOptions
        {
            get { return ExportDestinationOptions; }
            set { ExportDestinationOptions = value; }
        }
        public ExportDestinationType ExportDestinationType { get; set; }
        public ExportFormatType ExportFormatType { get; set; }
        public FormatOptions FormatOptions { get; set; }
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        DataSet data;

        public string FileName { get; private set; }

        public void Load(string filename)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException("Report file not found: " + filename);
            FileName = filename;
        }

        public void SetDataSource(DataSet dataSet) { data = dataSet; }

        /// <summary>The report's text: each table with its columns and rows, tab separated.</summary>
        public string ToText()
        {
            StringBuilder text = new StringBuilder(Path.GetFileNameWithoutExtension(FileName) + "\r\n");
            foreach (DataTable table in data.Tables)
            {
                text.Append("\r\n" + table.TableName + "\r\n");
                text.Append(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) + "\r\n");
                foreach (DataRow row in table.Rows)
                    text.Append(string.Join("\t", row.ItemArray.Select(v => v is byte[] ? "(image)" : v.ToString())) + "\r\n");
            }
            return text.ToString();
        }

        public void Export(ExportOptions options)
        {
            File.WriteAllText(options.ExportDestinationOptions.DiskFileName, ToText());
        }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Controls[0] shows the report's text and Controls[1] is the toolbar, whose first button
    /// exports; its icon is a blank page.
    /// </summary>
    public class CrystalReportViewer : UserControl
    {
        readonly RichTextBox page;
        readonly ToolStrip toolbar;
        object reportSource;

        public CrystalReportViewer()
        {
            page = new RichTextBox { ReadOnly = true, WordWrap = false, Dock = DockStyle.Fill };
            toolbar = new ToolStrip { Dock = DockStyle.Top };
            System.Drawing.Bitmap icon = new System.Drawing.Bitmap(16, 16);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(icon))
            {
                g.FillRectangle(System.Drawing.Brushes.White, 2, 0, 11, 15);
                g.DrawRectangle(System.Drawing.Pens.Black, 2, 0, 11, 15);
            }
            toolbar.Items.Add(new ToolStripButton("Export", icon) { DisplayStyle = ToolStripItemDisplayStyle.Image, ToolTipText = "Export Report" });
            Controls.Add(page);
            Controls.Add(toolbar);
        }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                page.Text = (value as ReportDocument)?.ToText() ?? "";
            }
        }

        /// <summary>
        /// These settings are only stored in this stub and change nothing shown. In Crystal Reports
        /// the viewer applies them; SelectionFormula, for example, filters the records.
        /// </summary>
        public int ActiveViewIndex { get; set; }
        public bool DisplayBackgroundEdge { get; set; }
        public bool DisplayGroupTree { get; set; }
        public bool DisplayStatusBar { get; set; }
        public string SelectionFormula { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public string ViewTimeSelectionFormula { get; set; }

        /// <summary>
        /// Every value is taken as a percent here. In Crystal Reports, 1 fits the page width and 2
        /// fits the whole page.
        /// </summary>
        public void Zoom(int percent) { page.ZoomFactor = percent / 100F; }
    }
}
