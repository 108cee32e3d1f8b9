/*
 * Edits the question set's own tblqs row: title, description, scoring range, cutoff, active and
 * protect. The fields are bound to the row, so edits land in the review data as they are typed;
 * the caller saves after the dialog closes. With lockEdit the scoring range and cutoff can't be
 * changed, and the dialog says whether that is because the set is protected or because reviews
 * already use it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using SolteRia.BLL;

namespace SolteRia.Review
{
    public class QS_properties : KryptonForm
    {
        private BusinessLogicLayer dataLayer;
        /// <summary>
        /// Bound to the whole tblqs table. The fields show its current row, which is the first one,
        /// since nothing here moves the position.
        /// </summary>
        private BindingSource qsBindingSource;

        private IContainer components;
        private KryptonManager kryptonManager;
        private KryptonPanel kryptonPanel;
        private KryptonLabel kryptonLabel1;
        private KryptonLabel kryptonLabel2;
        private KryptonLabel kryptonLabel3;
        private KryptonLabel kryptonLabel4;
        private KryptonLabel lblLocked;
        private TextBox tbTitle;
        private TextBox tbDescription;
        private TextBox tbScoringRange;
        private TextBox tbCutoff;
        private KryptonCheckBox cbActive;
        private KryptonCheckBox cbProtect;
        private KryptonButton btnOK;

        /// <summary>
        /// Only lockEdit makes the scoring range and cutoff read-only, while protectQS only picks
        /// the label's text. With protectQS true and lockEdit false, the protected message shows
        /// and both fields stay editable, so a caller locking a protected set must also pass
        /// lockEdit true.
        /// </summary>
        public QS_properties(ref BusinessLogicLayer dataIn, bool lockEdit, bool protectQS)
        {
            dataLayer = dataIn;
            InitializeComponent();

            qsBindingSource = new BindingSource();
            qsBindingSource.DataSource = dataLayer.reviewData.Tables["tblqs"];
            // With formattingEnabled true, the binding converts between the box's text and the
            // column's value. OnPropertyChanged writes on each change, not when the box loses
            // focus.
            tbTitle.DataBindings.Add("Text", qsBindingSource, "qsdes", true, DataSourceUpdateMode.OnPropertyChanged);
            tbDescription.DataBindings.Add("Text", qsBindingSource, "qsdesl", true, DataSourceUpdateMode.OnPropertyChanged);
            tbScoringRange.DataBindings.Add("Text", qsBindingSource, "sscr", true, DataSourceUpdateMode.OnPropertyChanged);
            tbCutoff.DataBindings.Add("Text", qsBindingSource, "cuto", true, DataSourceUpdateMode.OnPropertyChanged);
            cbActive.DataBindings.Add("Checked", qsBindingSource, "active", true, DataSourceUpdateMode.OnPropertyChanged);
            cbProtect.DataBindings.Add("Checked", qsBindingSource, "protect", true, DataSourceUpdateMode.OnPropertyChanged);

            tbScoringRange.ReadOnly = lockEdit;
            tbCutoff.ReadOnly = lockEdit;
            // protectQS is tested first, so with both flags true the protected message wins. With
            // neither flag set, the label keeps its empty text.
            if (protectQS)
            {
                lblLocked.Values.Text = "This question set is protected: its scoring can't be changed.";
            }
            else if (lockEdit)
            {
                lblLocked.Values.Text = "Reviews use this question set: its scoring can't be changed.";
            }
        }

        private void QS_properties_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Applies any pending edit to the row before the dialog goes, whichever way it is
            // closed, so a later save finds the values in the table.
            qsBindingSource.EndEdit();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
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

        private void InitializeComponent()
        {
            this.components = new Container();
            this.kryptonManager = new KryptonManager(this.components);
            this.kryptonPanel = new KryptonPanel();
            this.kryptonLabel1 = new KryptonLabel();
            this.kryptonLabel2 = new KryptonLabel();
            this.kryptonLabel3 = new KryptonLabel();
            this.kryptonLabel4 = new KryptonLabel();
            this.lblLocked = new KryptonLabel();
            this.tbTitle = new TextBox();
            this.tbDescription = new TextBox();
            this.tbScoringRange = new TextBox();
            this.tbCutoff = new TextBox();
            this.cbActive = new KryptonCheckBox();
            this.cbProtect = new KryptonCheckBox();
            this.btnOK = new KryptonButton();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.kryptonLabel1);
            this.kryptonPanel.Controls.Add(this.tbTitle);
            this.kryptonPanel.Controls.Add(this.kryptonLabel2);
            this.kryptonPanel.Controls.Add(this.tbDescription);
            this.kryptonPanel.Controls.Add(this.kryptonLabel3);
            this.kryptonPanel.Controls.Add(this.tbScoringRange);
            this.kryptonPanel.Controls.Add(this.kryptonLabel4);
            this.kryptonPanel.Controls.Add(this.tbCutoff);
            this.kryptonPanel.Controls.Add(this.cbActive);
            this.kryptonPanel.Controls.Add(this.cbProtect);
            this.kryptonPanel.Controls.Add(this.lblLocked);
            this.kryptonPanel.Controls.Add(this.btnOK);
            this.kryptonPanel.Dock = DockStyle.Fill;
            this.kryptonPanel.Name = "kryptonPanel";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new Point(10, 15);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Values.Text = "Question set title";
            // 
            // tbTitle
            // 
            this.tbTitle.Location = new Point(150, 12);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new Size(260, 20);
            this.tbTitle.TabIndex = 0;
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new Point(10, 43);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Values.Text = "Description";
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new Point(150, 40);
            this.tbDescription.Multiline = true;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new Size(260, 56);
            this.tbDescription.TabIndex = 1;
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Location = new Point(10, 107);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Values.Text = "Scoring range: 1 to";
            // 
            // tbScoringRange
            // 
            this.tbScoringRange.Location = new Point(150, 104);
            this.tbScoringRange.Name = "tbScoringRange";
            this.tbScoringRange.Size = new Size(30, 20);
            this.tbScoringRange.TabIndex = 2;
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Location = new Point(10, 135);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Values.Text = "Cut off score";
            // 
            // tbCutoff
            // 
            this.tbCutoff.Location = new Point(150, 132);
            this.tbCutoff.Name = "tbCutoff";
            this.tbCutoff.Size = new Size(30, 20);
            this.tbCutoff.TabIndex = 3;
            // 
            // cbActive
            // 
            this.cbActive.Location = new Point(150, 160);
            this.cbActive.Name = "cbActive";
            this.cbActive.TabIndex = 4;
            this.cbActive.Values.Text = "Active";
            // 
            // cbProtect
            // 
            this.cbProtect.Location = new Point(260, 160);
            this.cbProtect.Name = "cbProtect";
            this.cbProtect.TabIndex = 5;
            this.cbProtect.Values.Text = "Protected";
            // 
            // lblLocked
            // 
            this.lblLocked.Location = new Point(10, 190);
            this.lblLocked.Name = "lblLocked";
            this.lblLocked.Values.Text = "";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(320, 215);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(90, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Values.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // QS_properties
            // 
            this.ClientSize = new Size(420, 250);
            this.Controls.Add(this.kryptonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QS_properties";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Question set properties";
            this.FormClosing += new FormClosingEventHandler(this.QS_properties_FormClosing);
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
