/*
 * The main window that the start opens after the licence wizard. On the left it lists the
 * question sets with the dashboard counts; on the right it hosts the editor or the reports of the
 * open set. The buttons create, open, save, delete, export and import sets and show the reports.
 * The business logic layer is built from the settings as Register_Load builds it, and its
 * connection is closed when the window closes. Exported files are DataSet XML with its schema.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SolteRia.BLL;
using SolteRia.CutomClasses.Security;
using SolteRia.Dialogues.New;
using SolteRia.Properties;
using SolteRia.Report;
using SolteRia.Review;

namespace SolteRia
{
    public class Main_screen : KryptonForm
    {
        /// <summary>
        /// Created in Main_screen_Load and passed by reference to every dialogue and screen opened
        /// here, so they all share one layer and its reviewData.
        /// </summary>
        private BusinessLogicLayer dataLayer;
        /// <summary>The qs_id of the set in reviewData, or null while no set is open.</summary>
        private string openQSID;
        /// <summary>
        /// Set only by showReview, together with openQSID. Save and Reports check openQSID before
        /// calling end_edit on it. It keeps the editor even while the reports replace it on screen.
        /// </summary>
        private Review_screen reviewScreen;

        private IContainer components;
        private KryptonManager kryptonManager;
        private FlowLayoutPanel flpButtons;
        private KryptonButton btnNew;
        private KryptonButton btnOpen;
        private KryptonButton btnSave;
        private KryptonButton btnDelete;
        private KryptonButton btnExport;
        private KryptonButton btnImport;
        private KryptonButton btnReports;
        private KryptonSplitContainer scMain;
        private KryptonHeaderGroup hgQuestionSets;
        private ListBox lbReviews;
        private KryptonPanel pnlDashboard;
        private KryptonLabel lblTotalReviews;
        private KryptonLabel lblReviewsUsingQS;
        private KryptonLabel lblCompletedReviews;
        private SaveFileDialog saveExportDialogue;
        private OpenFileDialog openImportDialogue;

        public Main_screen() { InitializeComponent(); }

        private void Main_screen_Load(object sender, EventArgs e)
        {
            Settings settings = new Settings();
            // The working folder is set before the layer is built, so a relative location such as
            // the default QSB.db is found in the program's folder and not in the folder the
            // program was started from.
            System.Environment.CurrentDirectory = Application.StartupPath;
            string intDBLocation;
            // With the Decrypt shown, which throws for any input, this catch always runs and the
            // setting is used as written.
            try
            {
                intDBLocation = Encryption.Decrypt(settings.DataBase_Location);
            }
            catch
            {
                intDBLocation = settings.DataBase_Location;
            }
            dataLayer = new BusinessLogicLayer(settings.DataBase_Type, intDBLocation);
            loadList();
        }

        private void Main_screen_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes the connection opened for the layer in Main_screen_Load.
            dataLayer.closeConnection();
        }

        /// <summary>Reloads the list of sets and the count of reviews on the database.</summary>
        private void loadList()
        {
            dataLayer.loadReviewList();
            lbReviews.DisplayMember = "qsdes";
            lbReviews.ValueMember = "qs_id";
            // Setting DataSource again rebinds to the freshly loaded list, which picks up new,
            // renamed, deleted or imported sets.
            lbReviews.DataSource = dataLayer.listOfReviews;
            lblTotalReviews.Values.Text = "Reviews on the database: " + dataLayer.getTotalReviewsOnDB();
            // Called directly so the per-set count matches the selection after the reload, whether
            // or not rebinding raised the event.
            lbReviews_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private string selectedQSID()
        {
            // Null when the list is empty or nothing is selected. Every button that acts on the
            // selection checks for this.
            return lbReviews.SelectedValue == null ? null : lbReviews.SelectedValue.ToString();
        }

        private void lbReviews_SelectedIndexChanged(object sender, EventArgs e)
        {
            string qs_id = selectedQSID();
            // The count stays blank when nothing is chosen, so getReviewsUsingQS is never called
            // with null.
            lblReviewsUsingQS.Values.Text = "Reviews using the chosen set: " + (qs_id == null ? "" : dataLayer.getReviewsUsingQS(qs_id).ToString());
        }

        /// <summary>Shows the set held in reviewData in the editor.</summary>
        private void showReview()
        {
            // Needs at least one tblqs row in reviewData. The first row's qs_id becomes the open
            // set's id.
            openQSID = dataLayer.reviewData.Tables["tblqs"].Rows[0]["qs_id"].ToString();
            // A new editor is built on every open, and showWorkspace removes the previous one from
            // the panel.
            reviewScreen = new Review_screen(ref dataLayer);
            showWorkspace(reviewScreen);
            lblCompletedReviews.Values.Text = "Completed reviews of the open set: " + dataLayer.getCompletedReviewsUsingQS();
        }

        private void showWorkspace(Control screen)
        {
            // Clearing first keeps only one screen in the right panel. Passing null leaves it
            // empty, which Delete uses.
            scMain.Panel2.Controls.Clear();
            if (screen != null)
            {
                screen.Dock = DockStyle.Fill;
                scMain.Panel2.Controls.Add(screen);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            NewReviewscreen newReview = new NewReviewscreen(ref dataLayer);
            newReview.ShowDialog();
            // loadList runs first so the new set appears in the list. showReview then reads
            // whatever the dialogue left in reviewData.
            if (newReview.reviewCreated)
            {
                loadList();
                showReview();
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (selectedQSID() != null)
            {
                dataLayer.loadReview(selectedQSID());
                showReview();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (openQSID != null)
            {
                // The editor's end_edit runs before saveReview, the same order Reports uses.
                // loadList then refreshes names and counts.
                reviewScreen.end_edit();
                dataLayer.saveReview();
                loadList();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string qs_id = selectedQSID();
            // lbReviews.Text is the selected set's display name, the qsdes column. The && skips
            // the question entirely when nothing is selected.
            if (qs_id != null && MessageBox.Show("Delete the question set '" + lbReviews.Text + "' with all its areas, categories and questions?", "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                dataLayer.deleteReview(qs_id);
                // The editor is cleared only when the deleted set is the open one. For example,
                // with A open and B selected, deleting B leaves A in the editor.
                if (qs_id == openQSID)
                {
                    openQSID = null;
                    showWorkspace(null);
                    lblCompletedReviews.Values.Text = "";
                }
                loadList();
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (selectedQSID() != null)
            {
                // The set's name is offered as the file name, and DefaultExt adds .xml when the
                // user types no extension.
                saveExportDialogue.FileName = lbReviews.Text;
                if (saveExportDialogue.ShowDialog() == DialogResult.OK)
                {
                    // WriteSchema stores the table structure in the file, which btnImport_Click
                    // reads back with XmlReadMode.ReadSchema.
                    dataLayer.ExportReviewData(selectedQSID()).WriteXml(saveExportDialogue.FileName, XmlWriteMode.WriteSchema);
                }
            }
        }

        /// <summary>The file's rows are read as new rows, so the import inserts them.</summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (openImportDialogue.ShowDialog() == DialogResult.OK)
            {
                DataSet imported = new DataSet();
                imported.ReadXml(openImportDialogue.FileName, XmlReadMode.ReadSchema);
                // The imported set is only added to the list, not opened.
                dataLayer.ImportReviewData(imported);
                loadList();
            }
        }

        private void btnReports_Click(object sender, EventArgs e)
        {
            if (openQSID != null)
            {
                // The editor is ended before the report screen replaces it. openQSID stays set, so
                // Save afterwards still reaches the hidden editor.
                reviewScreen.end_edit();
                showWorkspace(new report_screen(ref dataLayer));
            }
        }

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every button gets the same 90 by 25 size. Their positions come from flpButtons, which
        /// lays them out in the order AddRange adds them.
        /// </summary>
        private KryptonButton newButton(string name, string text, int tabIndex, EventHandler click)
        {
            KryptonButton button = new KryptonButton();
            button.Name = name;
            button.Size = new Size(90, 25);
            button.TabIndex = tabIndex;
            button.Values.Text = text;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// FixedPanel.Panel1 keeps the set list at 240 px while only the right side grows on
        /// resize. Double-clicking the list runs the same handler as Open.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.kryptonManager = new KryptonManager(this.components);
            this.flpButtons = new FlowLayoutPanel();
            this.btnNew = newButton("btnNew", "&New", 0, this.btnNew_Click);
            this.btnOpen = newButton("btnOpen", "&Open", 1, this.btnOpen_Click);
            this.btnSave = newButton("btnSave", "&Save", 2, this.btnSave_Click);
            this.btnDelete = newButton("btnDelete", "&Delete", 3, this.btnDelete_Click);
            this.btnExport = newButton("btnExport", "&Export", 4, this.btnExport_Click);
            this.btnImport = newButton("btnImport", "&Import", 5, this.btnImport_Click);
            this.btnReports = newButton("btnReports", "&Reports", 6, this.btnReports_Click);
            this.scMain = new KryptonSplitContainer();
            this.hgQuestionSets = new KryptonHeaderGroup();
            this.lbReviews = new ListBox();
            this.pnlDashboard = new KryptonPanel();
            this.lblTotalReviews = new KryptonLabel();
            this.lblReviewsUsingQS = new KryptonLabel();
            this.lblCompletedReviews = new KryptonLabel();
            this.saveExportDialogue = new SaveFileDialog();
            this.openImportDialogue = new OpenFileDialog();
            this.flpButtons.SuspendLayout();
            this.scMain.SuspendLayout();
            this.hgQuestionSets.SuspendLayout();
            this.pnlDashboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpButtons
            // 
            this.flpButtons.Controls.AddRange(new Control[] { this.btnNew, this.btnOpen, this.btnSave, this.btnDelete, this.btnExport, this.btnImport, this.btnReports });
            this.flpButtons.Dock = DockStyle.Top;
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new Size(1000, 33);
            this.flpButtons.TabIndex = 0;
            // 
            // scMain
            // 
            this.scMain.Dock = DockStyle.Fill;
            this.scMain.FixedPanel = FixedPanel.Panel1;
            this.scMain.Name = "scMain";
            this.scMain.Panel1.Controls.Add(this.hgQuestionSets);
            this.scMain.Size = new Size(1000, 667);
            this.scMain.SplitterDistance = 240;
            this.scMain.TabIndex = 1;
            // 
            // hgQuestionSets
            // 
            this.hgQuestionSets.Dock = DockStyle.Fill;
            this.hgQuestionSets.HeaderVisibleSecondary = false;
            this.hgQuestionSets.Name = "hgQuestionSets";
            this.hgQuestionSets.Panel.Controls.Add(this.pnlDashboard);
            this.hgQuestionSets.Panel.Controls.Add(this.lbReviews);
            this.hgQuestionSets.Size = new Size(240, 667);
            this.hgQuestionSets.ValuesPrimary.Heading = "Question sets";
            // 
            // lbReviews
            // 
            this.lbReviews.Dock = DockStyle.Fill;
            this.lbReviews.Name = "lbReviews";
            this.lbReviews.Size = new Size(240, 575);
            this.lbReviews.TabIndex = 0;
            this.lbReviews.SelectedIndexChanged += new EventHandler(this.lbReviews_SelectedIndexChanged);
            this.lbReviews.DoubleClick += new EventHandler(this.btnOpen_Click);
            // 
            // pnlDashboard
            // 
            this.pnlDashboard.Controls.Add(this.lblTotalReviews);
            this.pnlDashboard.Controls.Add(this.lblReviewsUsingQS);
            this.pnlDashboard.Controls.Add(this.lblCompletedReviews);
            this.pnlDashboard.Dock = DockStyle.Bottom;
            this.pnlDashboard.Name = "pnlDashboard";
            this.pnlDashboard.Size = new Size(240, 66);
            // 
            // lblTotalReviews
            // 
            this.lblTotalReviews.Location = new Point(3, 3);
            this.lblTotalReviews.Name = "lblTotalReviews";
            // 
            // lblReviewsUsingQS
            // 
            this.lblReviewsUsingQS.Location = new Point(3, 23);
            this.lblReviewsUsingQS.Name = "lblReviewsUsingQS";
            // 
            // lblCompletedReviews
            // 
            this.lblCompletedReviews.Location = new Point(3, 43);
            this.lblCompletedReviews.Name = "lblCompletedReviews";
            // 
            // saveExportDialogue
            // 
            this.saveExportDialogue.DefaultExt = "xml";
            this.saveExportDialogue.Filter = "Question set (*.xml)|*.xml";
            // 
            // openImportDialogue
            // 
            this.openImportDialogue.Filter = "Question set (*.xml)|*.xml";
            // 
            // Main_screen
            // 
            this.ClientSize = new Size(1100, 700);
            this.Controls.Add(this.scMain);
            this.Controls.Add(this.flpButtons);
            this.Name = "Main_screen";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Question Set Builder";
            this.Load += new EventHandler(this.Main_screen_Load);
            this.FormClosed += new FormClosedEventHandler(this.Main_screen_FormClosed);
            this.flpButtons.ResumeLayout(false);
            this.scMain.ResumeLayout(false);
            this.hgQuestionSets.ResumeLayout(false);
            this.pnlDashboard.ResumeLayout(false);
            this.pnlDashboard.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
