/*
 * Lists the Crystal Reports templates found under the QSBReports folder in a tree, builds a
 * DataSet from the review data held by the business layer, binds the chosen template to it in the
 * viewer, and exports the shown report to disk. The tree is filled once on load. Generate, from
 * the button or a double-click on a node, copies the review tables, adds a logo column and a Ref
 * column that numbers each question within its category, then loads the .rpt file into the shared
 * rpt field. The viewer's own export button is swapped for one that calls CrystalExportClick,
 * which writes rpt in a format picked from the file extension, so export always acts on the report
 * generated last. Several steps reset the current directory to the program folder because the
 * report folder path is relative.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SolteRia.BLL;
using System.Data;
using SolteRia.Properties;
using SolteRia.CustomComponents.Busy;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO;
using SolteRia.CutomClasses;
using ComponentFactory.Krypton.Toolkit;
using System.Threading;
using CrystalDecisions.Windows.Forms;

namespace SolteRia.Report
{
    public partial class report_screen : UserControl
    {
        /// <summary>
        /// Settings instance read for the logo path; it is recreated on load and on each data set
        /// build.
        /// </summary>
        Settings settings;
        BusinessLogicLayer dataLayer;
        /// <summary>
        /// Rebuilt on every generate; the loaded report is bound to this set.
        /// </summary>
        DataSet reportData;
        /// <summary>
        /// Busy window shown on its own thread during generation; it is null when no such window is
        /// open.
        /// </summary>
        SystemBusy generatingReport;
        /// <summary>
        /// Report loaded by the last generate, or null when none has loaded; export writes this
        /// document.
        /// </summary>
        ReportDocument rpt;

        /// <summary>
        /// Text of the chosen tree node, used in the default export file name.
        /// </summary>
        string selectedReport;
        /// <summary>
        /// Relative path, so it resolves against the current directory; callers reset that to the
        /// start-up folder before using it.
        /// </summary>
        string _reportDirectory;


        /// <summary>
        /// Keeps the passed business layer, which supplies all report data and the default export
        /// title.
        /// </summary>
        public report_screen(ref BusinessLogicLayer dataIN)
        {
            this.dataLayer = dataIN;
            InitializeComponent();
        }

        private void report_screen_Load(object sender, EventArgs e)
        {           
            settings = new Settings();
            _reportDirectory = @".\QSBReports\";

            // The tree is filled only after the folder path is set, because loadTree reads it.
            loadTree();
            tvReportsList.ExpandAll();
        }

        private void generate_report_dataSet()
        {
            reportData = new DataSet();
            // Copy brings the review tables with their schema and relations and replaces the empty
            // set created above; the relations named below must exist in this copy for the
            // category and question bindings to resolve.
            reportData = dataLayer.reviewData.Copy();

            // Merge adds the question tables into this data set, so the Ref column added below
            // exists only here.
            reportData.Merge(dataLayer.questionData);

            // mangement roles
            reportData.Tables.Add(dataLayer.get_table("lookup_mngrole", "SELECT * FROM lookup_mngrole"));

            // add picture
            reportData.Tables["tblqs"].Columns.Add("ReportLogo", typeof(byte[]));

            settings = new Settings();
            string Image = settings.Report_logo;

            // Without a readable logo path the ReportLogo column stays null on every row. With
            // one, the whole file is read once and the same byte array is stored on every tblqs
            // row.
            if (!string.IsNullOrEmpty(Image) && File.Exists(Image)) {
            
                //set current dir to running directory again 
                Environment.CurrentDirectory = Application.StartupPath;

                //Load the images
                FileStream fs = new FileStream(Image, FileMode.Open);
                BinaryReader br = new BinaryReader(fs);
                Byte[] img = br.ReadBytes((Int32)fs.Length);
                br.Close();

                //put the logo on every row
                foreach (DataRow nextRow in reportData.Tables["tblqs"].Rows) {
                    nextRow["ReportLogo"] = img;
                }
                reportData.AcceptChanges();
            }

            // add category ref number
            reportData.Tables["tblquestion"].Columns.Add("Ref", typeof(string));

            // Three chained binding sources walk the areas, then the categories of the current
            // area, then the questions of the current category, through the data set's relations;
            // moving a parent's Position refreshes its child list.
            BindingSource bsread = new BindingSource();
            BindingSource bind_cats = new BindingSource();
            BindingSource bind_Ques = new BindingSource();

            bsread.DataSource = reportData.Tables["tblarea"];
            bind_cats.DataSource = bsread;
            bind_cats.DataMember = "FK_tblarea_tblcategory";

            bind_Ques.DataSource = bind_cats;
            bind_Ques.DataMember = "FK_tblcategory_tblquestion";

            int catnumber = 0;
            // Sorting by the order columns makes the numbering follow display order rather than
            // row order.
            bsread.Sort = "areaorder";
            bind_cats.Sort = "catorder";
            bind_Ques.Sort = "questorder";
            for (int c = 0; c < bsread.Count; c++)
            {
                bsread.Position = c;

                for (int i = 0; i < bind_cats.Count; i++)
                {
                    bind_cats.Position = i;

                    // catnumber never resets between areas, so categories are numbered 1, 2, 3
                    // across the whole review, while letters restart at A in each category.
                    catnumber = catnumber + 1;

                    for (int j = 0; j < bind_Ques.Count; j++)
                    {
                        // capital letter numbering
                        int QuestionNumber = j + 1;
                        string QuestionLetter = "";
                        // DivRem returns the quotient and leaves the remainder in QuestionNumber;
                        // a remainder of 0 means the letter is Z, so one is borrowed from the
                        // quotient. For example, 1 gives A, 26 gives quotient 1 and remainder 0,
                        // corrected to Z, 27 gives AA, and 52 gives AZ. At most two letters are
                        // built, so the scheme runs up to 702, which gives ZZ.
                        int mod = Math.DivRem(QuestionNumber, 26, out QuestionNumber);
                        if (QuestionNumber == 0)
                        {
                            mod--;
                            QuestionNumber = 26;
                        }

                        if (mod > 0)
                            QuestionLetter = QuestionLetter + Convert.ToChar(mod + 64);

                        QuestionLetter = QuestionLetter + Convert.ToChar(QuestionNumber + 64);
                        
                        // Ref is the category number followed by the letter; for example, the
                        // second question of the third category gets 3B.
                        DataRowView rdrquestion = (DataRowView)bind_Ques[j];

                        //Ref = catnumber + question letter
                        rdrquestion["Ref"] = catnumber.ToString() + QuestionLetter;
                        // EndEdit commits the pending edit on the current row before the next row
                        // is changed.
                        bind_Ques.EndEdit();
                    }

                }
            }
            reportData.AcceptChanges();
        }

        private void showBusyScreen()
        {
            // Application.Run starts a message loop on this worker thread, so the busy window
            // keeps painting while the data set is built on the UI thread.
            generatingReport = new SystemBusy("Generating Report");
            Application.Run(generatingReport);
        }

        private void CloseBusyScreen()
        {

            if (generatingReport != null)
            {

                // The window belongs to the worker thread, so KillMe is marshalled there with
                // Invoke before the window is disposed; clearing the field makes a later call do
                // nothing.
                generatingReport.Invoke(new EventHandler(generatingReport.KillMe));
                generatingReport.Dispose();
                generatingReport = null;
            }
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Folder nodes carry a directory path in Tag and are ignored, so only file nodes go
            // on. The tree's double-click also calls this handler.
            if (tvReportsList.SelectedNode != null && !Directory.Exists(tvReportsList.SelectedNode.Tag.ToString()))
            {

                //set current dir to running directory again 
                Environment.CurrentDirectory = Application.StartupPath;
                string currqs = dataLayer.reviewData.Tables["tblqs"].Rows[0]["qsdes"].ToString();

                string selectedFile = tvReportsList.SelectedNode.Tag.ToString();
                
                if (File.Exists(selectedFile))
                {

                    //busy thread
                    Thread newWindowThread = new Thread(new ThreadStart(showBusyScreen));
                    // The busy window starts before the data set is built and is closed, its thread
                    // ended, before the viewer gets the report or an error is shown, and also when
                    // building the data set fails.
                    newWindowThread.Start();
                    // The busy window must be up before CloseBusyScreen below can close it.
                    while (generatingReport == null || !generatingReport.IsUp)
                    {
                        Thread.Sleep(10);
                    }

                    try
                    {
                        generate_report_dataSet();
                    }
                    finally
                    {
                        //close busy windows
                        CloseBusyScreen();
                        newWindowThread.Join();
                    }

                    //define doc
                    try
                    {
                        rpt = new ReportDocument();
                        rpt.Load(selectedFile);
                        // Binds the freshly built data set, including the added logo and Ref
                        // columns.
                        rpt.SetDataSource(reportData);
                        reportViewer.ReportSource = rpt;
                        reportViewer.Zoom(75);

                        ExportOptions CrExportOptions = new ExportOptions();
                        DiskFileDestinationOptions CrDiskFileDestinationOptions = new DiskFileDestinationOptions();
                        CrDiskFileDestinationOptions.DiskFileName = _reportDirectory;
                        CrExportOptions.ExportDestinationOptions = CrDiskFileDestinationOptions;
                        // Stored only after the load succeeds; export uses it in the default file
                        // name.
                        selectedReport = tvReportsList.SelectedNode.Text;
                    }
                    catch (Exception ex)
                    {
                        rpt = null;
                        SolteRia.Dialogues.Error_Messages.MBox_OK ErrorReport = new SolteRia.Dialogues.Error_Messages.MBox_OK("The selected report culd not be opened.\nError: " + ex.Message, "Error");
                        ErrorReport.ShowDialog();
                    }

                }
                else
                {
                    SolteRia.Dialogues.Error_Messages.MBox_OK DirectoryNotFound = new SolteRia.Dialogues.Error_Messages.MBox_OK("The selected report was not found at:\n" + selectedFile, "File not found");
                    DirectoryNotFound.ShowDialog();
                    DirectoryNotFound.Dispose();
                }
            }
        }

        private void tvReportsList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Root nodes toggle open and closed on a single click; deeper nodes keep the tree's
            // default behaviour.
            if (e.Node.Level == 0)
            {

                if (e.Node.IsExpanded)
                {
                    e.Node.Collapse();
                }

                else
                {
                    e.Node.Expand();
                }
            }
        }

        private void reportViewer_Load(object sender, EventArgs e)
        {
            customizeCrystalToolbar();
        }

        private void customizeCrystalToolbar()
        {
            //set new export icon
            ToolStrip cpToolStrip = (ToolStrip)reportViewer.Controls[1];
            // Treats the viewer's second child control as its toolbar and swaps the toolbar's
            // first item for a new button with the same icon and tooltip, so a click runs
            // CrystalExportClick instead of the viewer's own export.
            ToolStripButton exportIcon = new ToolStripButton();
            exportIcon.Image = cpToolStrip.Items[0].Image;
            exportIcon.ToolTipText = cpToolStrip.Items[0].ToolTipText;
            cpToolStrip.Items.Remove(cpToolStrip.Items[0]);
            cpToolStrip.Items.Insert(0, exportIcon);
            exportIcon.Click += new EventHandler(CrystalExportClick);

        }


        private void CrystalExportClick(object sender, EventArgs e)
        {
            if (rpt == null)
            {
                return;
            }
            this.saveReportDialogue = new SaveFileDialog();
            this.saveReportDialogue.Filter = "Microsoft Word (*.doc)|*.doc|Adobe Acrobat (*.pdf)|*.pdf|Microsoft Excel (*xls)|*.xls|Rich Text Format (*.rtf)|*.rtf";
            string deftitle = dataLayer.reviewData.Tables["tblqs"].Rows[0]["qsdes"].ToString();
            // The default name joins the review description and the report name; for example,
            // review 'Ward 3' and report 'Summary' give 'Ward 3_Summary'.
            this.saveReportDialogue.FileName = deftitle + "_" + selectedReport;

            //set current dir to running directory again 
            Environment.CurrentDirectory = Application.StartupPath;
            // The dialog opens in the user's documents folder.
            this.saveReportDialogue.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString();
            if (this.saveReportDialogue.ShowDialog() == DialogResult.OK)
            {
                ExportOptions CrExportOptions = new ExportOptions();
                DiskFileDestinationOptions CrDiskFileDestinationOptions = new DiskFileDestinationOptions();


                // The format follows the chosen file's extension, not the filter index: .xls gives
                // Excel, .pdf gives PDF, .doc gives Word, and any other extension gives rich text.
                // The comparison is case-sensitive, so 'Report.PDF' is written as rich text.
                if (Path.GetExtension(this.saveReportDialogue.FileName).Equals(".xls"))
                {
                    ExcelFormatOptions CrFormatTypeOptions = new CrystalDecisions.Shared.ExcelFormatOptions();
                    CrDiskFileDestinationOptions.DiskFileName = this.saveReportDialogue.FileName;
                    CrExportOptions.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                    CrExportOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.Excel;
                    CrExportOptions.FormatOptions = CrFormatTypeOptions;

                }
                else
                {
                    PdfRtfWordFormatOptions CrFormatTypeOptions = new CrystalDecisions.Shared.PdfRtfWordFormatOptions();
                    CrDiskFileDestinationOptions.DiskFileName = this.saveReportDialogue.FileName;
                    CrExportOptions.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                    if (Path.GetExtension(this.saveReportDialogue.FileName).Equals(".pdf"))
                    {
                        CrExportOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.PortableDocFormat;
                    }
                    else if (Path.GetExtension(this.saveReportDialogue.FileName).Equals(".doc"))
                    {
                        CrExportOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.WordForWindows;
                    }
                    else
                    {
                        CrExportOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.RichText;
                    }

                    CrExportOptions.FormatOptions = CrFormatTypeOptions;
                }
                CrExportOptions.DestinationOptions = CrDiskFileDestinationOptions;

                // Writes the report loaded by the last generate; the current directory is reset
                // afterwards because the dialog may have moved it.
                rpt.Export(CrExportOptions);

                //set current dir to running directory again 
                Environment.CurrentDirectory = Application.StartupPath;
            }

        }


        private void loadTree()
        {
            //set current dir to running directory again 
            Environment.CurrentDirectory = Application.StartupPath;
            
            // Only subfolders of the report folder become root nodes; .rpt files lying directly in
            // the folder are not listed.
            DirectoryInfo directory = new DirectoryInfo(_reportDirectory);
            DirectoryInfo[] dirInfo = directory.GetDirectories("*", SearchOption.TopDirectoryOnly);

            TreeNode n;
            foreach (DirectoryInfo dir in dirInfo)
            {
                n = new TreeNode(dir.Name);
                n.Tag = dir.FullName;
                n.ImageIndex = 0;
                populateTree(dir.FullName, ref n);
                tvReportsList.Nodes.Add(n);
            }

        }

        /// <summary>
        /// Adds this folder's .rpt files first and then recurses into each subfolder, so files
        /// always appear above folders at every level. File nodes carry the full file path in Tag
        /// and folder nodes carry the folder path, which is how generate tells them apart.
        /// </summary>
        private void populateTree(String startingPath, ref TreeNode tn)
        {

            TreeNode childNode = null;

            DirectoryInfo dir = new DirectoryInfo(startingPath);
            DirectoryInfo[] dirInfo = dir.GetDirectories("*", SearchOption.TopDirectoryOnly);
            FileInfo[] fileInfo = dir.GetFiles("*", SearchOption.TopDirectoryOnly);


            foreach (FileInfo file in fileInfo)
            {
                if (file.Name.EndsWith(".rpt"))
                {
                    String filenameTrimmed = file.Name;
                    // Drops the last four characters, the .rpt extension; for example, 'Audit.rpt'
                    // shows as 'Audit'.
                    filenameTrimmed = filenameTrimmed.Remove(filenameTrimmed.Length - 4, 4);
                    childNode = new TreeNode(filenameTrimmed);
                    
                    childNode.Tag = file.FullName;
                    // Image 2 marks a report and image 0 marks a folder.
                    childNode.ImageIndex = 2;
                    childNode.SelectedImageIndex = 2;
                    if (childNode != null) tn.Nodes.Add(childNode);
                }
            }

            foreach (DirectoryInfo dirc in dirInfo)
            {
                childNode = new TreeNode(dirc.Name);
                childNode.Tag = dirc.FullName;
                childNode.ImageIndex = 0;
                populateTree(dirc.FullName, ref childNode);
                if (childNode != null)
                    tn.Nodes.Add(childNode);
            }


        }
    }
}
