/*
 * Tests report_screen hosted in a window over a set whose display orders differ from its table
 * order, so the report build must sort by the order fields. The tests cover the template tree read
 * from the report folders, the generated report data and view, export to four file types, and the
 * busy window closing after both a good build and a failed one.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SolteRia.BLL;
using SolteRia.CustomComponents.Busy;
using SolteRia.Report;
using Xunit;

namespace SolteRia.Tests
{
    public class ReportScreenTests
    {
        /// <summary>
        /// Area First (order 1) with categories A (questions a2, a1 in that order) and B (b1, b2, stored
        /// the other way round), and area Second (order 2, but first in the table) with category C (c1).
        /// </summary>
        static report_screen Open()
        {
            BusinessLogicLayer dataLayer = TestDb.NewSet("Ward round");
            DataSet ds = dataLayer.reviewData;
            // The table order runs against areaorder, catorder and questorder. Negative ids link
            // the rows until the save gives them real ids.
            ds.Tables["tblarea"].Rows.Add(-1, 1, "Second", 2);
            ds.Tables["tblarea"].Rows.Add(-2, 1, "First", 1);
            ds.Tables["tblcategory"].Rows.Add(-1, 1, -1, "C", 1, 1);
            ds.Tables["tblcategory"].Rows.Add(-2, 1, -2, "B", 2, 1);
            ds.Tables["tblcategory"].Rows.Add(-3, 1, -2, "A", 1, 1);
            ds.Tables["tblquestion"].Rows.Add(-1, -1, "c1", 1, null, null, null);
            ds.Tables["tblquestion"].Rows.Add(-5, -2, "b2", 2, null, null, null);
            ds.Tables["tblquestion"].Rows.Add(-2, -2, "b1", 1, null, null, null);
            ds.Tables["tblquestion"].Rows.Add(-3, -3, "a1", 2, null, null, null);
            ds.Tables["tblquestion"].Rows.Add(-4, -3, "a2", 1, null, null, null);
            dataLayer.saveReview();
            var screen = new report_screen(ref dataLayer);
            // Hosting the screen runs its Load, which fills the template tree.
            UI.Host(screen);
            return screen;
        }

        static TreeView Tree(report_screen screen) { return UI.Find<TreeView>(screen, "tvReportsList"); }

        static void Generate(report_screen screen, TreeNode template, params System.Action<Form>[] answers)
        {
            Tree(screen).SelectedNode = template;
            // answers lists the windows the build is expected to open; with none given, any modal
            // window fails the test.
            UI.Answer(() => UI.Click(screen, "Generate Report"), answers);
        }

        [Fact]
        public void TheTreeListsTheTemplateFoldersAndTheirTemplates()
        {
            report_screen screen = Open();
            TreeNode folder = Tree(screen).Nodes.Cast<TreeNode>().Single(n => n.Text == "Question sets");
            // Folder nodes are named after the folders and their children after the template files
            // without extension, as 'Gone' shows below.
            Assert.Equal(new[] { "Full question set", "Questions and guidelines" }, folder.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
        }

        [Fact]
        public void GenerateAddsTheLogoAndRefsNumberedAcrossAreasInDisplayOrderAndTheBusyWindowCloses()
        {
            report_screen screen = Open();
            Generate(screen, Tree(screen).Nodes[0].Nodes[0]);

            // reportData is private, so it is read by reflection.
            DataSet data = (DataSet)UI.Field(screen, "reportData");
            Assert.Equal(File.ReadAllBytes(Path.Combine(Application.StartupPath, "logo.png")), data.Tables["tblqs"].Rows[0]["ReportLogo"]);
            var refs = data.Tables["tblquestion"].Rows.Cast<DataRow>().ToDictionary(r => (string)r["quest"], r => (string)r["Ref"]);
            // Refs number categories across all areas in display order and letter the questions
            // within each category by questorder. First's A is 1 (a2, order 1, is 1A; a1 is 1B),
            // First's B is 2, and Second's C is 3, although Second comes first in the table.
            Assert.Equal("1A", refs["a2"]);
            Assert.Equal("1B", refs["a1"]);
            Assert.Equal("2A", refs["b1"]);
            Assert.Equal("2B", refs["b2"]);
            Assert.Equal("3A", refs["c1"]);
            Assert.Contains("1B", UI.All(screen).OfType<RichTextBox>().Single().Text);
            // The pause and DoEvents let the busy window's closing be processed before the check.
            Thread.Sleep(200);
            Application.DoEvents();
            Assert.Empty(Application.OpenForms.OfType<SystemBusy>());
        }

        [Fact]
        public void ExportWritesTheReportForEachExtension()
        {
            report_screen screen = Open();
            ToolStrip toolbar = UI.All(screen).OfType<ToolStrip>().Single();
            // Export before any report has been generated must open no window at all.
            UI.Answer(() => toolbar.Items[0].PerformClick());
            Generate(screen, Tree(screen).Nodes[0].Nodes[0]);
            foreach (string extension in new[] { ".doc", ".pdf", ".xls", ".rtf" })
            {
                string file = Path.Combine(Path.GetTempPath(), "report" + extension);
                File.Delete(file);
                // Each file type is chosen by the file name typed into the save dialog, and every
                // output must contain a ref.
                UI.Answer(() => toolbar.Items[0].PerformClick(), UI.FileName(file, "Save"));
                Assert.Contains("2A", File.ReadAllText(file));
            }
        }

        [Fact]
        public void AFailedBuildClosesTheBusyWindow()
        {
            report_screen screen = Open();
            // Dropping a lookup table makes the build throw. The exception must reach the caller,
            // and the busy window must still close.
            TestDb.Exec("DROP TABLE lookup_mngrole");
            Assert.ThrowsAny<System.Exception>(() => Generate(screen, Tree(screen).Nodes[0].Nodes[0]));
            Thread.Sleep(200);
            Application.DoEvents();
            Assert.Empty(Application.OpenForms.OfType<SystemBusy>());
        }

        [Fact]
        public void ATemplateMissingOnDiskIsReported()
        {
            string template = Path.Combine(Application.StartupPath, "QSBReports", "Question sets", "Gone.rpt");
            // An empty template file exists while the screen loads, so it appears in the tree; it
            // is removed before generating.
            File.WriteAllText(template, "");
            report_screen screen = Open();
            File.Delete(template);
            TreeNode gone = Tree(screen).Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Gone");
            Generate(screen, gone, UI.Press("OK", text => Assert.Contains("not found", text)));
            // After the not-found message, no report data is built and the host window is left
            // enabled.
            Assert.Null(UI.Field(screen, "reportData"));
            Assert.True(screen.FindForm().Enabled);
        }
    }
}
