/*
 * Lists the question sets and copies the chosen one into a new set: its tables are exported, every
 * row is marked as new so that the import inserts it under new ids, and the copy is loaded as the
 * current review. reviewSelected reads true only after a copy.
 */
namespace SolteRia.Dialogues.New
{
    using SolteRia.BLL;
    using ComponentFactory.Krypton.Toolkit;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class CopyReviewScreen : KryptonForm
    {
        private IContainer components;

        private KryptonManager kryptonManager;

        private KryptonPanel kryptonPanel;

        private ListBox lbReviews;

        private KryptonButton btnCopy;

        private KryptonButton btnCancel;

        /// <summary>
        /// Reset to false on every Load, so only a copy finished in this showing makes
        /// reviewSelected true.
        /// </summary>
        private bool _isSelected;

        /// <summary>
        /// The caller's layer, whose current review becomes the copy.
        /// </summary>
        private BusinessLogicLayer dataLayer;

        public bool reviewSelected
        {
            get
            {
                return _isSelected;
            }
        }

        public CopyReviewScreen(ref BusinessLogicLayer dataIn)
        {
            InitializeComponent();
            dataLayer = dataIn;
        }

        private void CopyReviewScreen_Load(object sender, EventArgs e)
        {
            _isSelected = false;
            dataLayer.loadReviewList();
            // DisplayMember and ValueMember are set before DataSource, so the binding uses those
            // columns from the start.
            lbReviews.DisplayMember = "qsdes";
            lbReviews.ValueMember = "qs_id";
            lbReviews.DataSource = dataLayer.listOfReviews;
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // With nothing chosen the click does nothing and the window stays open.
            if (lbReviews.SelectedValue == null)
            {
                return;
            }
            DataSet copy = dataLayer.ExportReviewData(lbReviews.SelectedValue.ToString());
            // Both loops run over every table, so the child rows are marked as well as the tblqs
            // row and the whole set is copied.
            foreach (DataTable table in copy.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    row.SetAdded();
                }
            }
            // Only the first tblqs row is renamed, for example "Audit" becomes "Audit (copy)". A
            // DBNull name turns into " (copy)", since DBNull converts to an empty string.
            copy.Tables["tblqs"].Rows[0]["qsdes"] = copy.Tables["tblqs"].Rows[0]["qsdes"] + " (copy)";
            dataLayer.ImportReviewData(copy);
            // The qs_id is read after ImportReviewData has run, so it loads whatever id the import
            // left in that row.
            dataLayer.loadReview(copy.Tables["tblqs"].Rows[0]["qs_id"].ToString());
            // The flag is set before Close, so the caller reads true once ShowDialog returns.
            // Cancel leaves it false.
            _isSelected = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.kryptonManager = new KryptonManager(this.components);
            this.kryptonPanel = new KryptonPanel();
            this.lbReviews = new ListBox();
            this.btnCopy = new KryptonButton();
            this.btnCancel = new KryptonButton();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            this.kryptonPanel.Controls.Add(this.lbReviews);
            this.kryptonPanel.Controls.Add(this.btnCopy);
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Dock = DockStyle.Fill;
            this.kryptonPanel.Name = "kryptonPanel";
            this.lbReviews.Location = new Point(10, 10);
            this.lbReviews.Name = "lbReviews";
            this.lbReviews.Size = new Size(400, 200);
            this.lbReviews.TabIndex = 0;
            this.btnCopy.Location = new Point(224, 220);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new Size(90, 25);
            this.btnCopy.TabIndex = 1;
            this.btnCopy.Text = "Copy";
            this.btnCopy.Values.Text = "Copy";
            this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
            this.btnCancel.Location = new Point(320, 220);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(420, 255);
            this.Controls.Add(this.kryptonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopyReviewScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Copy existing question set";
            this.Load += new EventHandler(this.CopyReviewScreen_Load);
            this.kryptonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
